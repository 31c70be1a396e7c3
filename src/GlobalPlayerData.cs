using UnityEngine;

/// <summary>
/// Kept across scene loads: the player prefab that the Battle scene spawns.
/// </summary>
public static class GlobalPlayerData
{
    public static GameObject Player1Prefab;
}
