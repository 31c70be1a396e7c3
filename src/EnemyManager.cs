using UnityEngine;

/// <summary>
/// Stops and restarts every enemy's AI in the scene, for the Battle scene's pause and player
/// change.
/// </summary>
public static class EnemyManager
{
    public static void DisableAllEnemyAIs()
    {
        foreach (EnemyAI enemy in Object.FindObjectsOfType<EnemyAI>())
            enemy.enabled = false;
    }

    public static void EnableAllEnemyAIs()
    {
        foreach (EnemyAI enemy in Object.FindObjectsOfType<EnemyAI>())
            enemy.enabled = true;
    }
}
