// Stands in for the scene loader asset: LoadLevel loads the scene through Unity's SceneManager,
// with no loading screen.
using UnityEngine.SceneManagement;

public class bl_SceneLoader
{
    public void LoadLevel(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}

public static class bl_SceneLoaderUtils
{
    public static bl_SceneLoader GetLoader
    {
        get { return new bl_SceneLoader(); }
    }
}
