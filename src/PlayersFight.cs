/*
 * Freezes both fighters at Start by turning off the opponent's EnemyAI and the player's
 * PlayerMovement, then turns both back on after 25 s. It relies on the spawn points' Awake having
 * already set Opponent and the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayersFight : MonoBehaviour
{
   
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("coroutine chalny sy pehly");
        Opponentspawnpoint.Opponent.GetComponent<EnemyAI>().enabled = false;
        PlayerSpawnPoint.instance.player.GetComponent<PlayerMovement>().enabled = false;
        StartCoroutine(Players());
    }
    void Awake()
    {

    }
    IEnumerator Players()
    {
        yield return new WaitForSeconds(25f);
        Debug.Log("coroutine chalny k bad");
        PlayerSpawnPoint.instance.player.GetComponent<PlayerMovement>().enabled = true;
        Opponentspawnpoint.Opponent.GetComponent<EnemyAI>().enabled = true;
    }

}
