/*
 * Pause menu that stops game time while it is shown and restores time when it closes or sends the
 * player to another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseDialog : MonoBehaviour
{
    void OnEnable()
    {
        AdLoadWarning.Instance.CallAdWarning(AdsMainManagerController.AdType.SELECTION);
        // With timeScale at 0, the Invoke-based round timers in GameController also wait, because
        // Invoke uses scaled time.
        Time.timeScale = 0f;
    }

    public void ResumeButton()
    {
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
        AdsManagerMainMenu.instance.request_smart_banner();
        // Disabling the dialog runs OnDisable, which restores normal time.
        gameObject.SetActive(false);
    }

    public void ReplayButton()
    {
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
        // Time is restored before loading, so the loaded scene does not start frozen.
        Time.timeScale = 1f;
        bl_SceneLoaderUtils.GetLoader.LoadLevel("Game");
    }

    public void GoHomeButton()
    {
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
        Time.timeScale = 1f;
        bl_SceneLoaderUtils.GetLoader.LoadLevel("Main_Menu_Scene");
    }

    void OnDisable()
    { 
        Time.timeScale = 1f;
    }
}
