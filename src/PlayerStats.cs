/*
 * Holds one fighter's stats and price. On enable, a fighter whose name key holds 6676, the value
 * BuyPlayer stores, gets price zero.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour
{
    public float punchPower, kickPower, stamina;
    public int playerPrice;

    private void OnEnable()
    {
        if(PlayerPrefs.GetInt(transform.name) == 6676)
        {
            playerPrice = 0;
        }
    }
}
