using UnityEngine;

public class CharSelection_627 : MonoBehaviour
{
    public static CharSelection_627 ins_char;
    public GameObject[] players;

    void Awake()
    {
        ins_char = this;
    }

    /// <summary>
    /// Hides the character models, so the help screen shows alone.
    /// </summary>
    public void PlayersOff()
    {
        foreach (GameObject player in players)
            player.SetActive(false);
    }
}
