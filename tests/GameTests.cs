/*
 * Plays the Game scene through a whole match: the opening banners and camera, damage and movement,
 * round scoring up to the win panel, replay and the return to the menu, pause, and the crowd and
 * flipbook animations. Each test starts from fresh prefs through Play.Start and moves the shared
 * clock on with Host.Run, so each timing is counted from the scene load or from the step before
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The Game scene, played as a player plays it.</summary>
public class GameTests
{
    static float Bar(string name) { return Play.Get<Slider>(name).value; }

    [Fact]
    public void MatchStartsWithBothFightersBannersAndTheOrbit()
    {
        Play.Start("Game", ("LastSelectedPlayer", 2));
        MGameManager.Instance.storyPlayerIndex = 3;
        // Reloading after setting storyPlayerIndex shows that the enemy prefab follows that index
        // (Enemy3) and the player prefab follows the saved pref (Fighter2).
        Host.Load("Game");
        Assert.Equal(-2, Play.Local("Fighter2(Clone)").x, 2);
        Assert.Equal(2, Play.Local("Enemy3(Clone)").x, 2);
        Assert.Equal(1, Bar("PlayerHealth"));
        Assert.Equal(1, Bar("EnemyHealth"));
        // From load, the Round1 banner and the orbit camera are up by 3.05 s, the Fight banner by
        // 4.55 s with the camera on the player, and the controls and AI by 6.05 s.
        Host.Run(3.05f);
        Assert.True(Play.Shown("Round1"));
        Assert.True(GameController.Instance.rotateAround.enabled);
        Host.Run(1.5f);
        Assert.True(Play.Shown("Fight"));
        Assert.False(Play.Shown("Round1"));
        Assert.False(GameController.Instance.rotateAround.enabled);
        Assert.Equal(GameController.Instance.currentMyPlayer.transform, GameController.Instance.camFollow.target);
        Assert.False(Play.Shown("Controllers"));
        Assert.False(Play.Get<EnemyAI>("Enemy3(Clone)").enableAI);
        Host.Run(1.5f);
        Assert.True(Play.Shown("Controllers"));
        Assert.True(Play.Get<EnemyAI>("Enemy3(Clone)").enableAI);
    }

    [Fact]
    public void PunchKickAndArrowsFightTheEnemy()
    {
        Play.Start("Game");
        Host.Run(6.1f);
        Play.Click("Punch");
        // A punch takes 0.1 of the bar and a kick 0.15, so the bar goes from 1 to 0.9 to 0.75.
        Assert.Equal(0.9f, Bar("EnemyHealth"), 3);
        Play.Click("Kick");
        Assert.Equal(0.75f, Bar("EnemyHealth"), 3);
        Host.Hold(KeyCode.RightArrow, 0.5f);
        // Holding an arrow key for half a second moves the player 1.5 units, from -2 to -0.5, and
        // the other arrow brings it back.
        Assert.Equal(-0.5f, Play.Local("Fighter0(Clone)").x, 2);
        Host.Hold(KeyCode.LeftArrow, 0.5f);
        Assert.Equal(-2, Play.Local("Fighter0(Clone)").x, 2);
        // By 7.1 s the enemy, active from 6 s, has landed one hit.
        Assert.Equal(0.9f, Bar("PlayerHealth"), 3);
    }

    /// <summary>Wins the first round, loses the second and wins the final one.</summary>
    [Fact]
    public void RoundsAreScoredAndTheWinnerDances()
    {
        Play.Start("Game", ("Earning", 100));
        Play.KnockOutEnemy();
        Assert.Equal("won", Play.Get<Image>("PlayerRound1").sprite.name);
        Assert.True(Play.Shown("YouWin"));
        // You Win for 2.5 s, then the fade is black from 4 s, when the next round starts.
        Host.Run(3.95f);
        Assert.Equal(1, Play.Get<Image>("Fade").color.a, 1);
        Host.Run(3.15f);
        Assert.True(Play.Shown("Round2"));
        // The enemy hits once a second from 6 s into the round: ten hits knock the player out.
        Host.Run(13.5f);
        Assert.Equal("won", Play.Get<Image>("EnemyRound1").sprite.name);
        Assert.True(Play.Shown("YouLose"));
        Host.Run(7.1f);
        Assert.True(Play.Shown("FinalRound"));
        Host.Run(3);
        Play.Click("Punch", 10);
        Assert.Equal("won", Play.Get<Image>("PlayerRound2").sprite.name);
        // 4.1 s after the deciding knockout, the player plays one of six dances at (-1, 0, 3), and
        // the win panel and end camera replace the HUD.
        Host.Run(4.1f);
        Assert.Matches(@"\[Animator\] Fighter0Model: Dance[1-6]\n", Play.Log);
        Assert.Equal(new Vector3(-1, 0, 3), GameController.Instance.currentMyPlayer.transform.position);
        Assert.True(Play.Shown("WinPanel"));
        Assert.True(Play.Shown("EndCamera"));
        Assert.False(Play.Shown("HUD"));
        Host.Run(1.5f);
        Assert.Equal(640, Play.Local("EndPanel").x, 2);
        // Winning the match moves story progress from 0 to 1 and adds 3000 to the starting 100
        // earnings.
        Assert.Equal(1, PlayerPrefs.GetInt("StoryPlayerIndex"));
        Assert.Equal(3100, PlayerPrefs.GetInt("Earning"));
    }

    [Fact]
    public void ReplayAndMainMenuResetTheMatch()
    {
        Play.Start("Game");
        Play.KnockOutEnemy();
        // Winning the second round as well ends the match 2-0, with no third round.
        Host.Run(10.1f);
        Play.Click("Punch", 10);
        Host.Run(4.1f);
        // Replay zeroes the round counters, hides the big banner ad and reloads Game.
        Play.Click("Replay");
        Assert.Equal(0, MGameManager.Instance.roundNumber);
        Assert.Equal(0, MGameManager.Instance.playerWinRoundNumber);
        Assert.Contains("[Ads] big banner hidden", Play.Log);
        Assert.Equal("Game", Play.Scene);
        Host.Run(3.1f);
        Assert.True(Play.Shown("Round1"));
        Host.Run(3);
        Play.Click("Punch", 10);
        Host.Run(7.1f);
        Play.Click("Punch", 10);
        Host.Run(4.1f);
        Play.Click("MainMenu");
        Assert.Equal("Main_Menu_Scene", Play.Scene);
        Assert.Equal(0, MGameManager.Instance.enemyWinRoundNumber + MGameManager.Instance.playerWinRoundNumber);
    }

    [Fact]
    public void PauseStopsTimeUntilResumedAndLeavesTheMatch()
    {
        Play.Start("Game");
        Host.Run(1);
        Play.Click("Pause");
        Assert.Contains("[Ads] interstitial SELECTION", Play.Log);
        Vector2 crowd = Play.Get<MeshRenderer>("Crowd").materials[0].mainTextureOffset;
        // During 5 s of pause the Round1 banner, due at 3.05 s, does not appear and the crowd
        // texture does not move.
        Host.Run(5);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Play.Shown("Round1"));
        Assert.Equal(crowd, Play.Get<MeshRenderer>("Crowd").materials[0].mainTextureOffset);
        Play.Click("Resume");
        Assert.Equal(1, Time.timeScale);
        // Only unpaused time counts: 1 s before the pause plus 2.1 s after it passes 3.05 s.
        Host.Run(2.1f);
        Assert.True(Play.Shown("Round1"));

        Play.Click("Pause");
        // Replay and Home in the pause menu both set time back to 1 as they leave.
        Play.Click("PauseReplay");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Shown("Round1"));
        Play.Click("Pause");
        Play.Click("PauseHome");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Main_Menu_Scene", Play.Scene);
    }

    [Fact]
    public void CrowdSheetStepsEveryTenthOfASecond()
    {
        Play.Start("Game");
        Material crowd = Play.Get<MeshRenderer>("Crowd").materials[0];
        Host.Run(0.78f);
        Vector2 first = crowd.mainTextureOffset;
        Host.Run(0.1f);
        Assert.NotEqual(first, crowd.mainTextureOffset);
        // The offset matches again 0.8 s after the first sample, so the sheet repeats within eight
        // steps.
        Host.Run(0.7f);
        Assert.Equal(first, crowd.mainTextureOffset);
    }

    [Fact]
    public void FlipbookShowsTheNextSpriteEachFrameWhileSpaceIsHeld()
    {
        Play.Start("Game");
        Host.Hold(KeyCode.Space, 3 * Host.Step);
        Assert.Equal("frame3", Play.Get<Image>("Flipbook").sprite.name);
        // Once Space is released, the current sprite stays.
        Host.Run(1);
        Assert.Equal("frame3", Play.Get<Image>("Flipbook").sprite.name);
        // Eleven held frames in all end on frame2, so the sequence has wrapped back past its
        // start.
        Host.Hold(KeyCode.Space, 8 * Host.Step);
        Assert.Equal("frame2", Play.Get<Image>("Flipbook").sprite.name);
    }
}
