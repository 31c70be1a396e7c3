using UnityEngine;

/// <summary>
/// A fighter's health, from 0 to 100. Every change is announced through onHealthChange with the
/// health left as a fraction, which the health bars listen to.
/// </summary>
public class HealthSystem : MonoBehaviour
{
    public static event System.Action<float, GameObject> onHealthChange;

    const int maxHp = 100;
    public int CurrentHp = maxHp;

    /// <summary>
    /// A negative amount is damage. The result stays between 0 and 100.
    /// </summary>
    public void AddHealth(int amount)
    {
        CurrentHp = Mathf.Clamp(CurrentHp + amount, 0, maxHp);
        if (onHealthChange != null)
            onHealthChange((float)CurrentHp / maxHp, gameObject);
    }
}
