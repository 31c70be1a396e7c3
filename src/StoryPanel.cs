/*
 * Controls the story level screen. Awake reveals the level entries up to the stored unlock index.
 * SelectLevel records the chosen level in MGameManager and enlarges the pressed button. StartGame
 * loads the "Game" scene, and GoBack fades the panel out before disabling it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StoryPanel : MonoBehaviour
{
    public RectTransform panelTransform;
    public GameObject[] story;
    GameObject currentSelectLevel, lastSelectedLevel;
    public GameObject startButton;

    private void Awake()
    {
        UnlockStoryLevels();
    }

    private void OnEnable()
    {
        // The panel fades in to full alpha over one second on every enable, matching the fade-out
        // in GoBack.
        LeanTween.alpha(panelTransform, 1, 1);
    }

    public void StartGame()
    {
        bl_SceneLoaderUtils.GetLoader.LoadLevel("Game");
    }

    void UnlockStoryLevels()
    {
        int lastPlayerUnlocked = PlayerPrefs.GetInt("StoryPlayerIndex");
        Debug.Log("Unlock Levels    " + lastPlayerUnlocked);
        // The bound is inclusive. A stored value of 2 shows story[0] through story[2], and a
        // missing key shows only story[0]. A value at or past story.Length would throw.
        for (int k = 0; k <= lastPlayerUnlocked; k++)
        {
            story[k].SetActive(true);
        }
    }

    public void SelectLevel(int index)
    {
        startButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        MGameManager.Instance.storyPlayerIndex = index;
        // The button that raised the event is read from EventSystem.current. The previously chosen
        // button shrinks to 1.1 and the new one grows to 1.5, so only one stays enlarged.
        if (currentSelectLevel == null)
        {
            currentSelectLevel = EventSystem.current.currentSelectedGameObject;
            LeanTween.scale(currentSelectLevel, new Vector3(1.5f, 1.5f, 1.5f), 0.3f);
            lastSelectedLevel = currentSelectLevel;
        }
        else
        {
            LeanTween.scale(lastSelectedLevel, new Vector3(1.1f, 1.1f, 1.1f), 0.3f);
            currentSelectLevel = EventSystem.current.currentSelectedGameObject;
            LeanTween.scale(currentSelectLevel, new Vector3(1.5f, 1.5f, 1.5f), 0.3f);
            lastSelectedLevel = currentSelectLevel;
        }
    }

    public void GoBack()
    {
        LeanTween.alpha(panelTransform, 0, 1);
        // Deactivation waits 1.1 seconds so the one-second fade can finish first.
        Invoke("DeActivate", 1.1f);

    }

    void DeActivate()
    {
        gameObject.SetActive(false);
    }
}
