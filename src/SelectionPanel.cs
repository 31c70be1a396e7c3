/*
 * Runs the fighter selection screen. It keeps an index into mainMenu.player, shows one fighter at
 * a time and sets the stat bars and buttons through UpdatePlayerStats. Earnings and ownership live
 * in PlayerPrefs: "Earning" holds the balance, "LastSelectedPlayer" holds the chosen index, and
 * each fighter's name key marks a purchase. BuyPlayer and SelectPlayer write these keys, then the
 * display refreshes from them.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionPanel : MonoBehaviour
{
    public GameObject nextPlayerButton, lastPlayerButton, menuButtonPanel, selectionPanel, lockObject, selectButton, buyButton;

    public GameObject nextButton;

    public Text earningText, playerPriceText,selectButtonText;

    public MainMenu_627 mainMenu;
    int index;

    public GameObject punchPowerImage,kickPowerImage,staminaImage;

    int tempEarning;

    private void Awake()
    {
        // The index is read only once, in Awake, so it keeps the browsed fighter while the panel
        // is closed and reopened.
        index = PlayerPrefs.GetInt("LastSelectedPlayer");
    }

    private void OnEnable()
    {
        UpdateEarning();
        // UpdateEarning must run first because UpdatePlayerStats compares the price against the
        // tempEarning it sets.
        UpdatePlayerStats(mainMenu.player[index].GetComponent<PlayerStats>());
        nextPlayerButton.SetActive(true);
        lastPlayerButton.SetActive(true);
    }
    
    public void BackButton()
    {
        LeanTween.moveLocalX(menuButtonPanel, -256f, 0.5f);
        LeanTween.moveLocalX(selectionPanel, -756f, 0.5f);
        // The 0.55 second delay outlasts the 0.5 second slide, so the panel is hidden only after
        // it has moved off screen.
        Invoke("DisableSelectionPanel", 0.55f);

    }

    void DisableSelectionPanel()
    {
        nextPlayerButton.SetActive(false);
        lastPlayerButton.SetActive(false);
        selectionPanel.SetActive(false);
        nextButton.GetComponent<Button>().interactable = false;
    }

    public void NextButton()
    {
    }

    public void SelectButton()
    {
    }

    #region Player Animation

    public void NextPlayer()
    {
        // Browsing stops at either end of the array instead of wrapping. With 5 fighters, index
        // stops at 4.
        if(index < mainMenu.player.Length - 1)
        {
        mainMenu.player[index].SetActive(false);
        index++;
        mainMenu.player[index].SetActive(true);
        UpdatePlayerStats(mainMenu.player[index].GetComponent<PlayerStats>());
        }
    }

    public void LastPlayer()
    {
        if (index > 0)
        {
            mainMenu.player[index].SetActive(false);
            index--;
            mainMenu.player[index].SetActive(true);
            UpdatePlayerStats(mainMenu.player[index].GetComponent<PlayerStats>());
        }
    }

    #endregion

    #region Player Stats

    /// <summary>
    /// The stat values are used directly as X scales, so 0.5 draws a half-width bar. The branches
    /// are checked in order. The current selection always shows "Selected" and can proceed. Any
    /// other fighter shows Select if free, Buy if tempEarning covers its price, or only the lock
    /// otherwise. The Next button is enabled only in the first branch.
    /// </summary>
    public void UpdatePlayerStats(PlayerStats stats)
    {
        LeanTween.scaleX(punchPowerImage, stats.punchPower,0.3f);
        LeanTween.scaleX(kickPowerImage, stats.kickPower,0.3f);
        LeanTween.scaleX(staminaImage, stats.stamina,0.3f);
        Debug.Log(PlayerPrefs.GetInt("LastSelectedPlayer") + "            " + index);
        if(PlayerPrefs.GetInt("LastSelectedPlayer") == index)
        {
            selectButton.SetActive(true);
            nextButton.GetComponent<Button>().interactable = true;
            selectButtonText.text = "Selected";
            selectButton.GetComponent<Button>().interactable = false;
            buyButton.SetActive(false);
            lockObject.SetActive(false);
        }
        else if(stats.playerPrice == 0)
        {
            // A free but unselected fighter must be selected before Next becomes usable.
            buyButton.SetActive(false);
            selectButton.SetActive(true);
            selectButtonText.text = "Select";
            selectButton.GetComponent<Button>().interactable = true;
            nextButton.GetComponent<Button>().interactable = false;
            lockObject.SetActive(false);
        }
        else if(tempEarning >= stats.playerPrice)
        {
            // Example: with tempEarning 100 and a price of 80, this branch shows the buy button
            // over the lock.
            lockObject.SetActive(true);
            buyButton.SetActive(true);
            selectButton.SetActive(false);
            nextButton.GetComponent<Button>().interactable = false;
            playerPriceText.text = "BUY IN   <color=red><size=30>$" + stats.playerPrice + "</size></color>";
        }
        else
        {
            // Example: with tempEarning 50 and a price of 80, the fighter stays locked and shows
            // no action button.
            buyButton.SetActive(false);
            selectButton.SetActive(false);
            nextButton.GetComponent<Button>().interactable = false;
            lockObject.SetActive(true);
            playerPriceText.text = "BUY IN   <color=red><size=30>$" + stats.playerPrice + "</size></color>";
        }
    }

    public void BuyPlayer()
    {
        // Buying also selects the fighter. The balance check happens only in UpdatePlayerStats,
        // which decides whether the buy button is shown.
        PlayerPrefs.SetInt("LastSelectedPlayer", index);
        PlayerPrefs.SetInt(mainMenu.player[index].name, 6676);
        // Example: an Earning of 100 and a price of 80 leave 20.
        PlayerPrefs.SetInt("Earning", PlayerPrefs.GetInt("Earning") - mainMenu.player[index].GetComponent<PlayerStats>().playerPrice);
        // Zeroing the in-memory price, together with the new LastSelectedPlayer, makes the refresh
        // below take the "Selected" branch.
        mainMenu.player[index].GetComponent<PlayerStats>().playerPrice = 0;
        UpdatePlayerStats(mainMenu.player[index].GetComponent<PlayerStats>());
        UpdateEarning();
    }

    public void SelectPlayer()
    {
        PlayerPrefs.SetInt("LastSelectedPlayer", index);
        nextButton.GetComponent<Button>().interactable = true;
        selectButtonText.text = "Selected";
        selectButton.GetComponent<Button>().interactable = false;
        Debug.Log(PlayerPrefs.GetInt("LastSelectedPlayer"));
    }

    #endregion

    public void UpdateEarning()
    {
        // A balance of 100 is seeded only when the key has never been written, so a later balance
        // of 0 is kept.
        if (!PlayerPrefs.HasKey("Earning"))
        {
            PlayerPrefs.SetInt("Earning", 100);
        }
        tempEarning = PlayerPrefs.GetInt("Earning");
        earningText.text = "EARNING : <color=yellow>" + tempEarning + "</color>";
    }
}
