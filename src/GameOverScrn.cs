/*
 * Reloads the active scene by its name, restarting it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverScrn : MonoBehaviour
{
    public void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
