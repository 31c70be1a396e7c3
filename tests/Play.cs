using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a scene as the example host builds it, the way a player does: fresh prefs, then clicks,
/// keys and waits. What the game and the stand-ins print is kept in Log.
/// </summary>
static class Play
{
    static readonly StringWriter output = new StringWriter();

    public static void Start(string scene, params (string key, int value)[] prefs)
    {
        Scenes.Register();
        Host.KeepPrefs(null);
        foreach ((string key, int value) in prefs)
            PlayerPrefs.SetInt(key, value);
        MGameManager game = MGameManager.Instance;
        game.roundNumber = game.playerWinRoundNumber = game.enemyWinRoundNumber = game.storyPlayerIndex = 0;
        Opponentspawnpoint.isGameOver = true;
        output.GetStringBuilder().Clear();
        Console.SetOut(output);
        Host.Load(scene);
    }

    public static string Log { get { return output.ToString(); } }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static bool Shown(string name) { return GameObject.Find(name) != null; }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public static string Text(string name) { return Get<Text>(name).text; }

    public static Vector3 Local(string name) { return GameObject.Find(name).transform.localPosition; }

    public static void Click(string name, int times = 1)
    {
        for (int i = 0; i < times; i++)
            Assert.True(Host.Click(name), name + " can't be clicked");
    }

    /// <summary>In the Game scene: waits for the Fight banner to go, then knocks the enemy out with punches.</summary>
    public static void KnockOutEnemy()
    {
        Host.Run(6.1f);
        Click("Punch", 10);
    }
}
