/*
 * Checks the match rules in the Game scene through the shared Play and Host helpers: a knockout
 * counts once toward the right side, the enemy AI switches off once the player is down, a lost
 * match leaves story progress and earnings unchanged, and a punch reaches only the fighter
 * currently in play.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the match rests on: who scores a knockout, when the enemy stops, and who a punch hits.</summary>
public class FightRuleTests
{
    static int Hp(GameObject fighter) { return fighter.GetComponent<HealthSystem>().CurrentHp; }

    [Fact]
    public void AKnockoutIsScoredOnceByTheBarThatOwnsTheFighter()
    {
        Play.Start("Game");
        Play.KnockOutEnemy();
        Assert.Equal(1, MGameManager.Instance.roundNumber);
        Assert.Equal(1, MGameManager.Instance.playerWinRoundNumber);
        Assert.Equal(0, MGameManager.Instance.enemyWinRoundNumber);
        Assert.Equal(1, Play.Get<Slider>("PlayerHealth").value);
        GameObject fallen = GameObject.Find("Enemy0(Clone)");
        // Hitting the fallen enemy again leaves its hp at 0 and must not count a second round.
        fallen.GetComponent<HealthSystem>().AddHealth(-10);
        Assert.Equal(0, Hp(fallen));
        Assert.Equal(1, MGameManager.Instance.roundNumber);
    }

    [Fact]
    public void TheEnemyStopsWhenThePlayerFalls()
    {
        Play.Start("Game");
        // The enemy starts at 6 s and then lands ten one-second hits, so by 16.5 s the player is
        // at 0.
        Host.Run(16.5f);
        Assert.Equal(0, Hp(GameController.Instance.currentMyPlayer));
        Assert.False(GameController.Instance.currentEnemyPlayer.GetComponent<EnemyAI>().enableAI);
        Assert.Equal(1, MGameManager.Instance.enemyWinRoundNumber);
        Assert.Equal(1, MGameManager.Instance.roundNumber);
    }

    [Fact]
    public void ALostMatchAddsNoStoryProgressOrEarnings()
    {
        Play.Start("Game", ("Earning", 100));
        Host.Run(41);
        Assert.True(Play.Shown("LosePanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("StoryPlayerIndex"));
        Assert.Equal(100, PlayerPrefs.GetInt("Earning"));
    }

    [Fact]
    public void APunchNeverLandsOnAFighterAlreadyDown()
    {
        Play.Start("Game");
        GameObject fallen = GameController.Instance.currentEnemyPlayer;
        Play.KnockOutEnemy();
        // 10.1 s after the knockout the next round's controls are live, and the punch takes the
        // new enemy to 90 while the fallen one stays at 0.
        Host.Run(10.1f);
        Play.Click("Punch");
        Assert.Equal(0, Hp(fallen));
        Assert.Equal(90, Hp(GameController.Instance.currentEnemyPlayer));
        Assert.Equal(1, MGameManager.Instance.roundNumber);
    }
}
