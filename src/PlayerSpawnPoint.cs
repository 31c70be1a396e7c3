/*
 * Spawns the player tank from GlobalPlayerData.Player1Prefab at this object's position and keeps
 * it, and the opponent's EnemyAI, inactive until PlayerCall wakes both. Awake sets the static
 * instance and fills in the prefab, so Start can load it. loadNewPlayer swaps the current tank for
 * another prefab, keeping its position and hit points and retargeting the camera.
 */
using UnityEngine;
using System.Collections;

public class PlayerSpawnPoint : MonoBehaviour
{

    /// <summary>
    /// Overwritten in each Awake, so it points at the last spawn point to awaken.
    /// </summary>
    public static PlayerSpawnPoint instance;

    public GameObject defaultPlayerPrefab;

    public GameObject player;
    public GameObject plyrPosition;

    public int hp;

    void Awake()
    {
        instance = this;
        // A Battle started with no player chosen spawns the scene's default player.
        if (!GlobalPlayerData.Player1Prefab)
        {
            GlobalPlayerData.Player1Prefab = defaultPlayerPrefab;
        }
    }
    // Use this for initialization
    void Start()
    {
        loadPlayer(GlobalPlayerData.Player1Prefab);
        // Opponentspawnpoint.Opponent must already be assigned when Start runs.
        Opponentspawnpoint.Opponent.GetComponent<EnemyAI>().enabled = false;
        player.GetComponent<PlayerMovement>().enabled = false;
        player.SetActive(false);
        if (GlobalPlayerData.Player1Prefab)
        {
            StartCoroutine(PlayerCall());
        }
       

    }

    IEnumerator PlayerCall()
    {
        // After 16 seconds a fresh tank replaces the idle one and stays idle too; both sides
        // wake 5 seconds later, 21 seconds after Start.
        yield return new WaitForSeconds(16f);

        Destroy(player);
        loadPlayer(GlobalPlayerData.Player1Prefab);
        player.SetActive(false);
        yield return new WaitForSeconds(5f);

        player.SetActive(true);
        Opponentspawnpoint.Opponent.GetComponent<EnemyAI>().enabled =true;
        player.GetComponent<PlayerMovement>().enabled = true;

    }
    public void loadPlayer(GameObject playerPrefab)
    {
        player = Instantiate(playerPrefab);
        Debug.Log("SelectionPlayer: " + player);
        player.transform.position = transform.position;
    }
    public void loadNewPlayer(GameObject playerPrefab)
    {
        // Saves the old tank's position on plyrPosition before that tank is deactivated.
        plyrPosition.transform.position = player.transform.position;
        hp = player.GetComponent<HealthSystem>().CurrentHp;
        player.SetActive(false);
        
        player = Instantiate(playerPrefab);
        player.transform.position = plyrPosition.transform.position;
        // The new tank keeps the old one's CurrentHp, so the swap does not restore health.
        player.GetComponent<HealthSystem>().CurrentHp = hp;
        FindObjectOfType<CameraFollow>().target = player.transform;
    }
}
