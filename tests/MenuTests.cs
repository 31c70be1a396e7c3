/*
 * Plays Main_Menu_Scene from fresh prefs: the saved fighter on opening, the selection panel
 * sliding in, browsing stats, buying and selecting fighters with prefs kept across a reload,
 * picking a story level to start Game, the exit dialog with its ads and links, and the fighters'
 * sound events. Play.Click fails the test when a button can't be pressed, so Host.Click is called
 * directly where a test expects that refusal.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Main_Menu_Scene, played as a player plays it.</summary>
public class MenuTests
{
    [Fact]
    public void MenuOpensOnTheSavedFighter()
    {
        Play.Start("Main_Menu_Scene", ("LastSelectedPlayer", 2));
        Assert.True(Play.Shown("Fighter2"));
        Assert.False(Play.Shown("Fighter0"));
        // The EventSystem sits under the main camera, and the UI object is inactive on opening.
        Assert.Equal("Main Camera", GameObject.Find("EventSystem").transform.parent.name);
        Assert.False(Play.Shown("UI"));
    }

    [Fact]
    public void PlaySlidesTheSelectionPanelInWithTheEarnings()
    {
        Play.Start("Main_Menu_Scene");
        Play.Click("Play");
        Host.Run(0.6f);
        Assert.Contains("[AudioSource] click", Play.Log);
        // After 0.6 s the menu buttons have slid out to x 700 and the panel in to -256, and with
        // no saved earnings the label shows 100.
        Assert.Equal(700, Play.Local("MenuButtons").x, 2);
        Assert.Equal(-256, Play.Local("SelectionPanel").x, 2);
        Assert.Equal("EARNING : <color=yellow>100</color>", Play.Text("Earning"));
    }

    [Fact]
    public void BrowsingShowsEachFighterWithItsStatsAndState()
    {
        // Earnings equal to Fighter1's price are enough to buy it.
        Play.Start("Main_Menu_Scene", ("Earning", 50));
        Play.Click("Play");
        Play.Click("NextPlayer");
        Host.Run(0.4f);
        PlayerStats stats = Play.Get<PlayerStats>("Fighter1");
        Assert.False(Play.Shown("Fighter0"));
        // The x scale of each stat bar equals the fighter's stat value.
        Assert.Equal(stats.punchPower, GameObject.Find("PunchBar").transform.localScale.x, 3);
        Assert.Equal(stats.kickPower, GameObject.Find("KickBar").transform.localScale.x, 3);
        Assert.Equal(stats.stamina, GameObject.Find("StaminaBar").transform.localScale.x, 3);
        // An unowned fighter that the earnings can pay for shows Buy and its price.
        Assert.True(Play.Shown("Buy"));
        Assert.Contains("$50", Play.Text("Price"));
        Play.Click("NextPlayer", 2);
        Assert.True(Play.Shown("Fighter2"));
        // This fighter shows only the lock, with neither Buy nor Select.
        Assert.True(Play.Shown("Lock"));
        Assert.False(Play.Shown("Buy"));
        Assert.False(Play.Shown("Select"));
        Play.Click("LastPlayer", 3);
        Assert.True(Play.Shown("Fighter0"));
        // With fresh prefs Fighter0 is the selected one.
        Assert.Equal("Selected", Play.Text("SelectText"));
    }

    [Fact]
    public void ABoughtFighterIsPaidForSelectedAndStaysOwned()
    {
        string prefs = Path.GetTempFileName();
        Play.Start("Main_Menu_Scene");
        Host.KeepPrefs(prefs);
        Play.Click("Play");
        Play.Click("NextPlayer");
        Play.Click("Buy");
        // Buying Fighter1 takes its 50 from the 100, records it in prefs and selects it.
        Assert.Equal(50, PlayerPrefs.GetInt("Earning"));
        Assert.Equal(6676, PlayerPrefs.GetInt("Fighter1"));
        Assert.Equal(1, PlayerPrefs.GetInt("LastSelectedPlayer"));
        Assert.Equal("Selected", Play.Text("SelectText"));
        Play.Click("NextPlayer");
        // The 50 left is not enough to buy the next fighter.
        Assert.False(Host.Click("Buy"));

        // Reloading with the same prefs file shows that ownership survives.
        Host.KeepPrefs(prefs);
        Host.Load("Main_Menu_Scene");
        Play.Click("Play");
        Play.Click("LastPlayer");
        Play.Click("Select");
        Play.Click("NextPlayer");
        Assert.False(Play.Shown("Buy"));
        // Fighter1 stays owned: it shows no Buy, and shows Select because Fighter0 is now
        // selected.
        Assert.Equal("Select", Play.Text("SelectText"));
        File.Delete(prefs);
    }

    [Fact]
    public void SelectingSavesTheFighterAndBackHidesThePanel()
    {
        Play.Start("Main_Menu_Scene", ("LastSelectedPlayer", 1));
        Play.Click("Play");
        Play.Click("LastPlayer");
        // Next can't be used while the fighter shown isn't the selected one.
        Assert.False(Host.Click("Next"));
        Play.Click("Select");
        Assert.Equal(0, PlayerPrefs.GetInt("LastSelectedPlayer"));
        Assert.Equal("Selected", Play.Text("SelectText"));
        Assert.False(Play.Get<Button>("Select").interactable);
        Assert.True(Play.Get<Button>("Next").interactable);
        Play.Click("Back");
        // The panel is still active half a second after Back and is gone by 0.6 s.
        Host.Run(0.5f);
        Assert.True(Play.Shown("SelectionPanel"));
        Host.Run(0.1f);
        Assert.False(Play.Shown("SelectionPanel"));
        Assert.Equal(-256, Play.Local("MenuButtons").x, 2);
    }

    [Fact]
    public void StoryLevelsAreChosenAndStartTheGame()
    {
        Play.Start("Main_Menu_Scene", ("StoryPlayerIndex", 2));
        Play.Click("Play");
        Play.Click("Next");
        Host.Run(1);
        Assert.Equal(1, Play.Get<Image>("StoryPanel").color.a, 2);
        // With StoryPlayerIndex 2, Level2 is shown and Level3 isn't, and Start can't be clicked
        // until a level is picked.
        Assert.True(Play.Shown("Level2"));
        Assert.False(Play.Shown("Level3"));
        Assert.False(Host.Click("Start"));
        Play.Click("StoryBack");
        Host.Run(1.2f);
        Assert.False(Play.Shown("StoryPanel"));

        Play.Click("Next");
        Play.Click("Level2");
        Play.Click("Level0");
        Host.Run(0.4f);
        Assert.Equal(0, MGameManager.Instance.storyPlayerIndex);
        // Picking a level sets storyPlayerIndex; after 0.4 s Level0, clicked last, is at scale 1.5
        // and Level2 at 1.1.
        Assert.Equal(1.5f, GameObject.Find("Level0").transform.localScale.x, 3);
        Assert.Equal(1.1f, GameObject.Find("Level2").transform.localScale.x, 3);
        Play.Click("Start");
        Assert.Equal("Game", Play.Scene);
    }

    [Fact]
    public void ExitAsksBeforeQuittingAndTheLinksOpen()
    {
        Play.Start("Main_Menu_Scene");
        Play.Click("Exit");
        // Exit plays the click and shows the EXIT interstitial; No closes the dialog and loads a
        // banner.
        Assert.Contains("[AudioSource] click\n[Ads] interstitial EXIT", Play.Log);
        Play.Click("No");
        Assert.False(Play.Shown("ExitDialog"));
        Assert.Contains("[Ads] banner loaded", Play.Log);
        Play.Click("MoreApps");
        Play.Click("RateUs");
        Assert.Contains("more apps page", Play.Log);
        Assert.Contains("rate us page", Play.Log);
        Assert.False(Host.HasQuit);
        Play.Click("Exit");
        Play.Click("Yes");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void MenuFightersPlayTheirSounds()
    {
        Play.Start("Main_Menu_Scene");
        Assert.True(Host.Send("Fighter0", "PlayPunchAudio", null));
        Assert.True(Host.Send("Fighter0", "PlayKickAudio", null));
        // Each sound event plays one of two clips.
        Assert.Matches(@"\[AudioSource\] punch[12]\n\[AudioSource\] kick[12]", Play.Log);
    }
}
