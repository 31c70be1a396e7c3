/*
 * Runs a best-of-three fight between the selected player prefab and the current story opponent,
 * then plays an end-of-match dance. StartFight spawns both fighters and starts a chain of timed
 * Invoke calls that shows the round banner, then the fight banner, and then hands control to the
 * player and the enemy AI. HealthBar reports a knockout through CalculateResult, which updates the
 * round counters on MGameManager, shows a win or lose banner and fades the screen. StartMatchAgain
 * then either starts the next round or, once one side has two round wins, spawns the winner to
 * dance and shows the game-over panel. Awake must set Instance before any HealthBar reports a
 * knockout.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public GameObject controllers;

    public GameObject fightObject;
    public GameObject round1Object;
    public GameObject round2Object;
    public GameObject finalRound;
    public GameObject winObject;
    public GameObject loseObject;
    public Image playerWinRound1Sprite;
    public Image playerWinRound2Sprite;
    public Image enemyWinRound1Sprite;
    public Image enemyWinRound2Sprite;
    public Sprite wonSprite;
    

    public Transform myPlayerSpawnPoint;
    public Transform enemyPlayerSpawnPoint;
    public HealthBar playerHealthBar;
    public HealthBar enemyHealthBar;
    [HideInInspector]
    public GameObject currentMyPlayer;
    [HideInInspector]
    public GameObject currentEnemyPlayer;

    public RectTransform fadeImage;
    public RotateAround rotateAround;
    public CameraFollow camFollow;
    /// <summary>
    /// Each Awake overwrites this, so if two controllers are active, the one that woke last
    /// receives every knockout.
    /// </summary>
    public static GameController Instance;

    /// <summary>
    /// Set once either side reaches two round wins. StartMatchAgain reads it to choose between
    /// another round and the dance ending.
    /// </summary>
    private bool isMatchOver = false;

    public Transform danceTransformPosition;
    public Transform enemyDanceTransformPosition;
    public GameObject endCam;
    public GameObject gameCam;
    public GameObject hudUI;
    public GameObject touchUI;

    /// <summary>
    /// Indexed by MGameManager.myPlayerIndex for the player and by storyPlayerIndex for the enemy.
    /// An index past the end throws when a fighter is spawned.
    /// </summary>
    public GameObject[] myPlayers = new GameObject[0];
    public GameObject[] enemyPlayers = new GameObject[0];

    public GameObject endGameObject;
    public GameObject gameOverWin;
    public GameObject gameOverLose;


    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
         // The saved selection is copied before StartFight because InitPlayer and InitDancePlayer
         // index myPlayers with it. With no saved key, GetInt returns 0, which is the first
         // prefab.
         MGameManager.Instance.myPlayerIndex = PlayerPrefs.GetInt("LastSelectedPlayer");
        StartFight();
    }

    private void InitPlayer()
    {
        Debug.Log(currentMyPlayer);
        // The player is respawned from the prefab every round. isDead is cleared so that this
        // round's knockout is reported again.
        if (currentMyPlayer != null)
            Destroy(currentMyPlayer);
        currentMyPlayer = Instantiate(myPlayers[MGameManager.Instance.myPlayerIndex], myPlayerSpawnPoint.position,myPlayerSpawnPoint.rotation);
        playerHealthBar.isDead = false;
    }

    private void InitEnemyPlayer()
    {
        Debug.Log(currentEnemyPlayer);
        // HealthBar nulls currentEnemyPlayer after an enemy knockout, so a new enemy is spawned
        // after a round the player won. After a round the enemy won, the same enemy is kept and
        // only moved back to its spawn point.
        if (currentEnemyPlayer == null)
        {
            currentEnemyPlayer = Instantiate(enemyPlayers[MGameManager.Instance.storyPlayerIndex], enemyPlayerSpawnPoint.position, enemyPlayerSpawnPoint.rotation);
            enemyHealthBar.isDead = false;
        }

        else
        {
            currentEnemyPlayer.transform.position = enemyPlayerSpawnPoint.position;
            currentEnemyPlayer.transform.rotation = enemyPlayerSpawnPoint.rotation;
        }
    }

    void StartFight()
    {
        InitPlayer();
        InitEnemyPlayer();

        currentMyPlayer.GetComponent<HealthSystem>().AddHealth(100);
        currentEnemyPlayer.GetComponent<HealthSystem>().AddHealth(100);

        // Timing after StartFight: the round banner appears at 3 s, the fight banner at 4.5 s, and
        // controls and enemy AI are enabled at 6 s.
        Invoke("InvokeFight", 3f);
    }

    public void InvokeFight()
    {
        Debug.Log(MGameManager.Instance.roundNumber);
        // roundNumber is 0 for the first round. A value of 2 means each side has one win, so the
        // final-round banner is shown. Any other value shows no banner, but the chain still
        // continues.
        if (MGameManager.Instance.roundNumber == 0)
            round1Object.SetActive(true);
        else if (MGameManager.Instance.roundNumber == 1)
            round2Object.SetActive(true);
        else if (MGameManager.Instance.roundNumber == 2)
            finalRound.SetActive(true);

        Invoke("EnableFightObject", 1.5f);
    }

    void EnableFightObject()
    {
        round1Object.SetActive(false);
        round2Object.SetActive(false);
        finalRound.SetActive(false);
        // The fade image that FadeScreen left active is hidden here, once the new round is under
        // way.
        fadeImage.gameObject.SetActive(false);
        fightObject.SetActive(true);
        DeActivate("DeActivateFightObject", 1.5f);
    }

    /// <summary>
    /// Thin wrapper over Invoke. The method is looked up by name at run time, so renaming
    /// DeActivateFightObject breaks this call without a compile error.
    /// </summary>
    void DeActivate(string name,float time)
    {
        Invoke(name, time);
    }


    void DeActivateFightObject()
    {
        fightObject.SetActive(false);
        controllers.SetActive(true);
        // The enemy AI is switched on only here, after the fight banner is hidden.
        currentEnemyPlayer.GetComponent<EnemyAI>().enableAI = true;
    }

    void YouWon()
    {
        winObject.SetActive(true);
        // After 2.5 s the banner is hidden, and FadeScreen leads to the next round or the end of
        // the match. YouLose follows the same timing.
        Invoke("DeActivateYouWin", 2.5f);

        
    }

    void DeActivateYouWin()
    {
        winObject.SetActive(false);
        FadeScreen();
    }

    void YouLose()
    {
        loseObject.SetActive(true);
        Invoke("DeActivateYouLose", 2.5f);
    }

    void DeActivateYouLose()
    {
        loseObject.SetActive(false);
        FadeScreen();
    }

    void DestroyPlayers()
    {
        Destroy(currentEnemyPlayer);
        Destroy(currentMyPlayer);
    }

    /// <summary>
    /// Called by HealthBar on the first knockout of a round. roundNumber is raised before the next
    /// StartFight reads it. Any whoWon other than "Player" counts as an enemy win.
    /// </summary>
    public void CalculateResult()
    {
        MGameManager.Instance.roundNumber++;

        if (MGameManager.Instance.whoWon == "Player")
        {
            MGameManager.Instance.playerWinRoundNumber++;
            // Example: the first player win fills the round-1 icon. The second win fills the
            // round-2 icon and ends the match.
            if (MGameManager.Instance.playerWinRoundNumber == 1)
                playerWinRound1Sprite.sprite = wonSprite;

            else if (MGameManager.Instance.playerWinRoundNumber == 2)
            {
                Debug.Log("Final    P");
                playerWinRound2Sprite.sprite = wonSprite;
                isMatchOver = true;
            }

            YouWon();
        }

        else
        {
            MGameManager.Instance.enemyWinRoundNumber++;
            Debug.Log("E    " + MGameManager.Instance.enemyWinRoundNumber);
            if (MGameManager.Instance.enemyWinRoundNumber == 1)
                enemyWinRound1Sprite.sprite = wonSprite;

            else if (MGameManager.Instance.enemyWinRoundNumber == 2)
            {
                enemyWinRound2Sprite.sprite = wonSprite;
                isMatchOver = true;
                Debug.Log("Final E");

            }
            YouLose();
        }
    }

    public void FadeScreen()
    {
        fadeImage.gameObject.SetActive(true);
        // Worked timing: the fade to opaque runs from 0.5 s to 1.5 s and the fade back runs from
        // 1.5 s to 2.5 s. StartMatchAgain fires at 1.5 s, when the screen is fully covered, so
        // fighters are respawned or swapped out of sight.
        LeanTween.alpha(fadeImage, 1f, 1f).setDelay(0.5f);
        LeanTween.alpha(fadeImage, 0f, 1f).setDelay(1.5f);
        Invoke("StartMatchAgain", 1.5f);
    }

    public void InitDancePlayer()
    {
        Debug.Log("Dance");
        Debug.Log(MGameManager.Instance.storyPlayerIndex);
        Debug.Log(PlayerPrefs.GetInt("StoryPlayerIndex"));
        // Story progress is added only for a won match while the saved index has not passed the
        // current opponent and is below totalPlayersInStory. Replaying an earlier opponent adds
        // nothing.
        if (MGameManager.Instance.playerWinRoundNumber > MGameManager.Instance.enemyWinRoundNumber && PlayerPrefs.GetInt("StoryPlayerIndex") <= MGameManager.Instance.storyPlayerIndex && PlayerPrefs.GetInt("StoryPlayerIndex") < MGameManager.Instance.totalPlayersInStory)
        {
            AdLoadWarning.Instance.CallAdWarning(AdsMainManagerController.AdType.GP);
            Debug.Log("Level");
            PlayerPrefs.SetInt("StoryPlayerIndex",PlayerPrefs.GetInt("StoryPlayerIndex")+1);
            PlayerPrefs.SetInt("Earning", PlayerPrefs.GetInt("Earning") + 3000);
        }
        // The winner is decided by comparing round-win counts. Because the match ends at the first
        // side to reach two, the counts cannot be equal here, so the else branch means the enemy
        // won.
        if (MGameManager.Instance.playerWinRoundNumber > MGameManager.Instance.enemyWinRoundNumber)
        {
            AdLoadWarning.Instance.CallAdWarning(AdsMainManagerController.AdType.GP);
            Debug.Log("SP");
            currentMyPlayer = Instantiate(myPlayers[MGameManager.Instance.myPlayerIndex], danceTransformPosition.position, danceTransformPosition.rotation);
            // The dance copy is a fresh prefab instance with its Rigidbody constraints cleared and
            // its movement and combat scripts disabled, so input cannot drive it during the dance.
            currentMyPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

            currentMyPlayer.GetComponent<PlayerMovement>().enabled = false;
            currentMyPlayer.GetComponent<PlayerCombat>().enabled = false;

            gameOverWin.SetActive(true);

            StartDance(currentMyPlayer, danceTransformPosition);
        }

        else
        {
            // The winning enemy gets the same treatment, with its EnemyAI turned off instead of
            // the player scripts.
            currentEnemyPlayer = Instantiate(enemyPlayers[MGameManager.Instance.storyPlayerIndex], enemyDanceTransformPosition.position, enemyDanceTransformPosition.rotation);
            currentEnemyPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            currentEnemyPlayer.GetComponent<EnemyAI>().enabled = false;
            gameOverLose.SetActive(true);

            StartDance(currentEnemyPlayer, enemyDanceTransformPosition);

        }
        
    }

    void StartDance(GameObject tempPlayer, Transform tempPos)
    {
        gameCam.SetActive(false);
        endCam.SetActive(true);
        hudUI.SetActive(false);
        touchUI.SetActive(false);
        tempPlayer.transform.position = tempPos.position;
        tempPlayer.transform.rotation = tempPos.rotation;
        // Every fighter prefab must keep its Animator on child index 1. Random.Range with ints
        // excludes the upper bound, so the trigger is one of Dance1 to Dance6.
        tempPlayer.transform.GetChild(1).GetComponent<Animator>().applyRootMotion = true;
        tempPlayer.transform.GetChild(1).GetComponent<Animator>().SetTrigger("Dance"+Random.Range(1,7));

        endGameObject.SetActive(true);
        // Slides the end panel to local x 640 with a bounce, starting 0.5 s after the dance
        // begins.
        LeanTween.moveLocalX(endGameObject, 640, 1f).setEaseOutBounce().setDelay(0.5f);
    }

    void StartMatchAgain()
    {
        if(isMatchOver == true)
        {
            // Match over: both round fighters are destroyed, and InitDancePlayer spawns a single
            // winner copy at the dance point.
            DestroyPlayers();
            InitDancePlayer();
        }

        else
        {
            // Between rounds the follow camera is switched off and the orbiting camera is switched
            // on before the next StartFight.
            camFollow.enabled = false;
            rotateAround.enabled = true;
            StartFight();
        }
        
    }


    public void Replay()
    {
        // Round state lives on MGameManager rather than on this scene's objects, so it is cleared
        // before the scene loads. The next match then starts at round 0 with no wins.
        MGameManager.Instance.whoWon = string.Empty;
        MGameManager.Instance.roundNumber = 0;
        MGameManager.Instance.enemyWinRoundNumber = 0;
        MGameManager.Instance.playerWinRoundNumber = 0;
        bl_SceneLoaderUtils.GetLoader.LoadLevel("Game");
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
    }

    public void MainMenu()
    {
        // Same reset as Replay, done before going to the main menu.
        MGameManager.Instance.whoWon = string.Empty;
        MGameManager.Instance.roundNumber = 0;
        MGameManager.Instance.enemyWinRoundNumber = 0;
        MGameManager.Instance.playerWinRoundNumber = 0;
        bl_SceneLoaderUtils.GetLoader.LoadLevel("Main_Menu_Scene");
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
    }
}
