/*
 * Handles the in-game UI buttons for pause, resume, player selection, restart and home. Each
 * handler pairs panel visibility with stopping or restarting enemy AI through EnemyManager. Awake
 * publishes a static instance so other scripts can reach these handlers. Restart and home run
 * after a half-second delay through Invoke by method name, so renaming restart1 or home1 silently
 * stops them.
 */
using UnityEngine;

public class enemyDisableAccess : MonoBehaviour
{
    
    /// <summary>
    /// Assigned in Awake, so it holds whichever instance woke last.
    /// </summary>
    public static enemyDisableAccess instance;
    public GameObject pausePanel;
    public GameObject canvas;
    public GameObject sucessPanel;
    public GameObject failPanel;
    public GameObject buttonPause;
    public GameOverScrn Script;
    public GameObject PlayerSelectPanel;


    void Awake()
    {
        instance = this;
    }

    
    // Start is called before the first frame update
    void Start()
    {

    }

    void Onwake()
    {
        buttonPause.gameObject.SetActive(true);
    }



    // Update is called once per frame
    void Update()
    {
      
    }


    public void SelectPlayerOnRuntime()
    {
        EnemyManager.DisableAllEnemyAIs();
        PlayerSelectPanel.gameObject.SetActive(true);
        EnemyManager.DisableAllEnemyAIs();
    }


    public void onClickPause()
    {
        pausePanel.gameObject.SetActive(true);
        EnemyManager.DisableAllEnemyAIs();

    }

    public void onClickResume()
    {


        pausePanel.gameObject.SetActive(false);
        EnemyManager.EnableAllEnemyAIs();
    }

    public void onClickContinue()
    {
        // The spawn point is looked up by object name on each click, and a new player is loaded
        // only when a prefab was chosen.
        if(GlobalPlayerData.Player1Prefab)
        {
            GameObject.Find("PlayerSpawnPoint").GetComponent<PlayerSpawnPoint>().loadNewPlayer(GlobalPlayerData.Player1Prefab);
        }
        PlayerSelectPanel.gameObject.SetActive(false);
        EnemyManager.EnableAllEnemyAIs();

    }

    public void onClickRestart()
    {
        // Both flags are set straight away, before the delayed restart1 runs.
        GlobalScripts.checkfail = true;
        GlobalScripts.checksuccess = true;
        Invoke("restart1", 0.5f);

    }

    public void onClickHome()
    {

        Invoke("home1", 0.5f);

    }

   

    public void restart1()
    {
        Script.RestartLevel();
        // Calls RoundText through Text two seconds after the restart.
        Invoke("Text", 2);
        Opponentspawnpoint.isGameOver = false;
        failPanel.gameObject.SetActive(false);
        sucessPanel.gameObject.SetActive(false);
        pausePanel.gameObject.SetActive(false);
    }

    public void home1()
    {
        // LoadScene completes on the next frame, so the panel hides below still apply to this
        // scene's objects.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main_Menu_Scene");
        failPanel.gameObject.SetActive(false);
        sucessPanel.gameObject.SetActive(false);
        pausePanel.gameObject.SetActive(false);
        buttonPause.gameObject.SetActive(false);
    }

    public void next()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        failPanel.gameObject.SetActive(false);
        sucessPanel.gameObject.SetActive(false);
        pausePanel.gameObject.SetActive(false);

    }


    public void Text()
    {
        HealthBar.instance.RoundText();
    }

    public void camera()
    {
        ChangeCamera.instance.cameraAlternate();
    }

   

}
