using UnityEngine;

/// <summary>
/// Hits the player every hitInterval seconds while enableAI is on and this fighter is standing.
/// It turns enableAI off when the player falls; GameController turns it on with the next Fight
/// banner.
/// </summary>
public class EnemyAI : MonoBehaviour
{
    public bool enableAI;
    public int damage = 10;
    public float hitInterval = 1f;
    float timer;

    void Update()
    {
        if (!enableAI || GetComponent<HealthSystem>().CurrentHp <= 0)
            return;
        timer += Time.deltaTime;
        if (timer < hitInterval)
            return;
        timer = 0;
        HealthSystem player = GameObject.FindWithTag("Player").GetComponent<HealthSystem>();
        player.AddHealth(-damage);
        if (player.CurrentHp == 0)
            enableAI = false;
    }
}
