using UnityEngine;

/// <summary>
/// The touch buttons' attacks. They land on the enemy that is still standing, so a fighter already
/// knocked out is never hit again.
/// </summary>
public class PlayerCombat : MonoBehaviour
{
    public int punchDamage = 10;
    public int kickDamage = 15;

    public void Punch()
    {
        Hit(punchDamage);
    }

    public void Kick()
    {
        Hit(kickDamage);
    }

    void Hit(int damage)
    {
        foreach (HealthSystem health in FindObjectsOfType<HealthSystem>())
        {
            if (health.gameObject.CompareTag("Enemy") && health.CurrentHp > 0)
            {
                health.AddHealth(-damage);
                return;
            }
        }
    }
}
