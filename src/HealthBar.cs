/*
 * Drives one health slider per fighter and turns the first zero-health event into a round result.
 * Each instance listens to the static HealthSystem.onHealthChange while enabled and receives every
 * fighter's events. isPlayer decides whether the instance follows the "Player" tag or the "Enemy"
 * tag. On a knockout it records the winner on MGameManager and calls
 * GameController.CalculateResult, and GameController clears isDead again when it respawns
 * fighters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
[RequireComponent(typeof(Slider))]
public class HealthBar : MonoBehaviour
{
    public static HealthBar instance;

    public Text nameField;

    public GameObject Rounds,Round2,Round3;
    public Text Playername,Opponentname;
    public Text player,Opponent;
    public GameObject Fight;

    public GameObject win,lose;
    bool FlageForRound;
    public Slider HpSlider;

    public bool isPlayer = false;

    int RoundcounterEnemy, RoundcounterPlayer;
    int ForRound;
    [HideInInspector]
    public bool isDead = false;
    private float round1 = 0.6f;


    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled or destroyed bar stops receiving the
        // static event.
        HealthSystem.onHealthChange += UpdateHealth;
    }

    void OnDisable()
    {
        HealthSystem.onHealthChange -= UpdateHealth;
    }

    void Awake()
    {
        instance = this;
    }

    private void Start()
    {
    }



    public void UpdateHealth(float percentage, GameObject go)
    {
        if(isPlayer && go.CompareTag("Player"))
        {
            HpSlider.value = percentage;
        }

        if(!isPlayer && go.CompareTag("Enemy"))
        {
            HpSlider.gameObject.SetActive(true);
            HpSlider.value = percentage;

        }

        // Only an exact 0 counts as a knockout, and each bar reports only for its own side. With
        // both bars subscribed, one event therefore leads to at most one CalculateResult.
        if (percentage == 0 && !isDead)
        {
            Debug.Log("Enter    " + isPlayer);
            if(go.CompareTag("Enemy") && isPlayer == false)
            {
                isDead = true;
                // whoWon is set before CalculateResult because CalculateResult reads it.
                MGameManager.Instance.whoWon = "Player";
                GameController.Instance.CalculateResult();

                // Cleared after the result so that the next InitEnemyPlayer spawns a new enemy
                // instead of moving this one.
                GameController.Instance.currentEnemyPlayer = null;
                
            }
            
            else if(go.CompareTag("Player") && isPlayer == true)
            {
                isDead = true;
                MGameManager.Instance.whoWon = "Enemy";
                GameController.Instance.CalculateResult();
            }

        }
    }


    void HideOnDestroy()
    {
        HpSlider.gameObject.SetActive(false);
        nameField.text = string.Empty;
    }

    public void Reload()
    {
        SceneManager.LoadScene("Game");
        Invoke("Awake", 1f);
    }

    public void playersuccess()
    {

        GameObject.FindObjectOfType<UIManager>().ShowMenu("LevelComplete");
    }

    public void OpponentSuccess()
    {

        GameObject.FindObjectOfType<UIManager>().ShowMenu("GameOver");
    }

    public void Round()
    {

    }

    public void RoundText()
    {


    }

    public void Destroy1()
    {
        // Hides all round banners and shows Fight. After 2 s, Destroy2 hides Fight and both the
        // win and lose banners.
        Rounds.gameObject.SetActive(false);
        Round2.gameObject.SetActive(false);
        Round3.gameObject.SetActive(false);
        Fight.gameObject.SetActive(true);

        Invoke("Destroy2", 2f);
    }
    public void Destroy2()
    {
        lose.gameObject.SetActive(false);
        win.gameObject.SetActive(false);
        Fight.gameObject.SetActive(false);

    }

    public void WIN()
    {
    }
    public void LOSE()
    {
    }

    public void OppName()
    {
        // When "Superheros" is 1 and "Robot" is 0, the name comes from the Robot list, and the
        // reverse case reads Heros. Any other combination of the two keys leaves the text
        // unchanged.
        if (PlayerPrefs.GetInt("Superheros") == 1 && PlayerPrefs.GetInt("Robot") == 0)
        {

            Opponentname.text = Opponentspawnpoint.instance.Robot[Opponentspawnpoint.instance.index].name;
        }
        else if(PlayerPrefs.GetInt("Superheros") == 0 && PlayerPrefs.GetInt("Robot") == 1)
        {


            Opponentname.text = Opponentspawnpoint.instance.Heros[Opponentspawnpoint.instance.index].name;
           
        }

      
    }


}
