/*
 * Drives the main menu buttons. Each handler plays the button sound through the AudioSource on the
 * same GameObject. Play slides the menu buttons out and the selection panel in. Start reparents
 * and removes leftover scene objects, then shows the fighter stored as the last selection. The
 * port region routes exit and banner requests to the ad helpers.
 */
using UnityEngine;


public class MainMenu_627 : MonoBehaviour
{
    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    public GameObject dialogexit,play,moreapps,feedback,exitbt;
    public AudioClip buttonSound;
    public GameObject[] player;
    public static bool isBackToMainMenu;
    public GameObject Loading_Penal;
    bool Exitadd;
    public static bool playC = false;
    public GameObject menuButtonPanel, selectionPanel;

    public void Play()
    {
        // Both static flags stay set across scene loads, so other scenes can read that the player
        // came through Play.
        playC = true;
        isBackToMainMenu = true;
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        selectionPanel.SetActive(true);
        // The two tweens run for the same 0.5 seconds. SelectionPanel.BackButton reverses them,
        // sending the menu to -256 and the panel to -756.
        LeanTween.moveLocalX(menuButtonPanel, 700f, 0.5f);
        LeanTween.moveLocalX(selectionPanel, -256f, 0.5f);
    }

    public void MoreApps()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        AGameUtils.moreAppsLink();
    }

    public void FeedBack()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        AGameUtils.rateUsLink();
    }

    public void Exit()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
    }


    public void ButtonYes()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        Application.Quit();
    }

    public static bool ads = false;

    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns null when nothing matches, so this line needs both an
        // "EventSystem" and a "Main Camera" object in the scene.
        GameObject.Find("EventSystem").transform.parent = GameObject.Find("Main Camera").transform;
        Destroy(GameObject.Find("UI(Clone)"));
        Destroy(GameObject.Find("UI"));

        // GetInt returns 0 when the key is missing, so on first launch player[0] is shown. A
        // stored index outside the array's bounds would throw.
        player[PlayerPrefs.GetInt("LastSelectedPlayer")].SetActive(true);
    }

    #region port


    public void quitadd()
    {
        AdLoadWarning.Instance.CallAdWarning
            (AdsMainManagerController.AdType.EXIT);
    }

    public void noadd()
    {
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
        AdsMainManagerController.instance.Load_Banner_Ad();
    }
    #endregion
}
