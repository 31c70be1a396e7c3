using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The Battle scene, played as a player plays it.</summary>
public class BattleTests
{
    static void StartBattle()
    {
        // The same pairs are used by every test but the last, and the opponent still comes out as
        // Robot1 or Robot2, as the first test checks.
        Play.Start("Battle", ("Superheros", 1), ("Robot", 0));
    }

    [Fact]
    public void IntroWalksTheRobotThenWakesThePlayers()
    {
        StartBattle();
        string opponent = Play.Text("OpponentName");
        Assert.Matches("^Robot[12]$", opponent);
        // The spawned opponent is an instantiated copy, so its name is the shown name with (Clone)
        // appended, as Instantiate names it.
        Assert.Equal(opponent + "(Clone)", Opponentspawnpoint.Opponent.name);
        Assert.Equal(Opponentspawnpoint.instance.MyClone.transform, LookAt.ins_lookat.target);
        GameObject idle = PlayerSpawnPoint.instance.player;
        Assert.False(idle.activeSelf);
        Host.Run(13.1f);
        Assert.True(Play.Shown("FadePanel"));
        Assert.NotEqual(new Vector3(0, 1, 0), Opponentspawnpoint.instance.MyClone.transform.position);
        Host.Run(3);
        Assert.False(Opponentspawnpoint.instance.MyClone.activeSelf);
        Assert.NotEqual(idle, PlayerSpawnPoint.instance.player);
        // The idle tank is replaced, and the new one idles until both sides wake.
        Assert.True(idle == null);
        Assert.False(PlayerSpawnPoint.instance.player.activeSelf);
        Host.Run(1);
        Assert.False(Play.Shown("FadePanel"));
        Assert.True(Play.Shown("PlayerOn"));
        Assert.False(Play.Shown("LookAtCamera"));
        Assert.True(Play.Shown("FollowCamera"));
        Assert.False(Opponentspawnpoint.Opponent.GetComponent<EnemyAI>().enabled);
        Host.Run(4);
        Assert.True(PlayerSpawnPoint.instance.player.activeSelf);
        Assert.True(PlayerSpawnPoint.instance.player.GetComponent<PlayerMovement>().enabled);
        Assert.True(Opponentspawnpoint.Opponent.GetComponent<EnemyAI>().enabled);
        // The message is not yet logged after these 200 frames, but it is by the end of the 200
        // that follow.
        Assert.DoesNotContain("coroutine chalny k bad", Play.Log);
        Host.Run(4);
        Assert.Contains("coroutine chalny k bad", Play.Log);
    }

    [Fact]
    public void PauseAndPlayerChangeHoldTheEnemyAndSwapThePlayer()
    {
        StartBattle();
        // 21.1 seconds is the time the first test plays before the enemy script is enabled, so
        // pausing now turns off a running enemy.
        Host.Run(21.1f);
        EnemyAI enemy = Opponentspawnpoint.Opponent.GetComponent<EnemyAI>();
        Play.Click("Pause");
        Assert.True(Play.Shown("PausePanel"));
        Assert.False(enemy.enabled);
        Play.Click("Resume");
        Assert.False(Play.Shown("PausePanel"));
        Assert.True(enemy.enabled);
        // Holding RightArrow plays 55 frames (1.1 / 0.02) with the key down, then releases it; the
        // player's health reads 90 afterwards.
        Host.Hold(KeyCode.RightArrow, 1.1f);
        GameObject old = PlayerSpawnPoint.instance.player;
        Assert.Equal(90, old.GetComponent<HealthSystem>().CurrentHp);
        Play.Click("SelectPlayer");
        Assert.False(enemy.enabled);
        Play.Click("Continue");
        GameObject player = PlayerSpawnPoint.instance.player;
        Assert.False(old.activeSelf);
        // The new player takes the old one's place rather than the point (-2, 0, 0), and it keeps
        // the health of 90.
        Assert.Equal(old.transform.position, player.transform.position);
        Assert.NotEqual(new Vector3(-2, 0, 0), player.transform.position);
        Assert.Equal(90, player.GetComponent<HealthSystem>().CurrentHp);
        Assert.Equal(player.transform, Play.Get<CameraFollow>("FollowCamera").target);
        Assert.True(enemy.enabled);
        Play.Click("Camera");
        Assert.True(Play.Shown("LookAtCamera"));
        Assert.False(Play.Shown("FollowCamera"));
    }

    [Fact]
    public void RestartKeepsTheOpponentAndTheMenusAndBannersShow()
    {
        StartBattle();
        string opponent = Play.Text("OpponentName");
        // Three rounds of play, each of 855 frames, followed by pause and restart must all keep
        // the opponent drawn at the start.
        for (int i = 0; i < 3; i++)
        {
            Host.Run(17.1f);
            Play.Click("Pause");
            Play.Click("Restart");
            Host.Run(0.6f);
            Assert.Equal(opponent, Play.Text("OpponentName"));
        }
        // Send is true only when a component of the active HealthBar object has a Destroy1 method
        // taking no arguments.
        Assert.True(Host.Send("HealthBar", "Destroy1", null));
        Assert.True(Play.Shown("Fight"));
        Assert.False(Play.Shown("Rounds"));
        Host.Run(2.1f);
        Assert.False(Play.Shown("Fight"));
        // The result of Send is not checked here, nor for playersuccess below.
        Host.Send("HealthBar", "OpponentSuccess", null);
        Assert.True(Play.Shown("GameOver"));
        Host.Send("HealthBar", "playersuccess", null);
        Play.Click("Next");
        Assert.Equal("Game", Play.Scene);

        // A new start reloads the scene and clears held keys and the quit flag before the Home
        // button is tried.
        StartBattle();
        Host.Run(17.1f);
        Play.Click("Pause");
        Play.Click("Home");
        Host.Run(0.6f);
        Assert.Equal("Main_Menu_Scene", Play.Scene);
        StartBattle();
        Host.Send("HealthBar", "Reload", null);
        Assert.Equal("Game", Play.Scene);
    }

    [Fact]
    public void HelpScreenStepsThroughPicturesAndSetsTheBars()
    {
        StartBattle();
        Assert.True(Play.Shown("HelpScreen"));
        Play.Click("HelpNext");
        Assert.True(Play.Shown("Picture1"));
        Assert.False(Play.Shown("Picture0"));
        Play.Click("HelpNext");
        Assert.False(Play.Shown("Picture2"));
        Play.Click("Help");
        Assert.False(Play.Shown("CharModel1"));
        Assert.False(Play.Shown("CharModel2"));
        Play.Click("HelpNext");
        Assert.True(Play.Shown("Picture2"));
        Play.Click("Spec0");
        // Each fill is compared to three places and sits one Step above the spec value, for
        // example 0.2 + 0.02 = 0.22 for Bar1.
        Assert.Equal(0.2f + Host.Step, Play.Get<Image>("Bar1").fillAmount, 3);
        Assert.Equal(0.7f + Host.Step, Play.Get<Image>("Bar2").fillAmount, 3);
        Assert.Equal(0.4f + Host.Step, Play.Get<Image>("Bar3").fillAmount, 3);
        Play.Click("HelpNext");
        Assert.True(Play.Shown("Picture3"));
        Assert.False(Play.Shown("HelpNext"));
        Assert.Equal(1, PlayerPrefs.GetInt("image"));

        // Starting with image set to 1, the value the help screen stored on its last picture,
        // keeps the help screen hidden.
        Play.Start("Battle", ("Superheros", 1), ("Robot", 0), ("image", 1));
        Assert.False(Play.Shown("HelpScreen"));
        Assert.True(Play.Shown("Nxt_Button2"));
    }
}
