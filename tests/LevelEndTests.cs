/*
 * Checks the LevelComplete and LevelFail screens: the rating popup, the store and feedback links,
 * and how Next, Restart and Home change the UnLockedLevels and LevelNo progress. A final test
 * plays a run with ads removed and confirms that no ad line is printed. Progress reads both prefs
 * as one pair so each step can be compared in a single assertion.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelEndTests : Play
{
    static (int, int) Progress => (PlayerPrefs.GetInt("UnLockedLevels"), PlayerPrefs.GetInt("LevelNo"));

    static void SetProgress(int unlocked, int level)
    {
        PlayerPrefs.SetInt("UnLockedLevels", unlocked);
        PlayerPrefs.SetInt("LevelNo", level);
    }

    [Fact]
    public void LevelEndScreensAskForARatingUnlockAndLink()
    {
        // A rate of 2 shows the popup on LevelComplete and resets rate to 0.
        PlayerPrefs.SetInt("rate", 2);
        SetProgress(3, 3);
        Start("LevelComplete");
        Assert.True(Find("RatePopup").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("rate"));
        Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.zombieattack", Run("press LevelController Onreview"));
        Assert.Contains("url mailto:?subject=", Run("press LevelController OnFeedback"));
        Run("press LevelController OnNo", "press LevelController ButtonSound");
        Assert.False(Find("RatePopup").activeSelf);
        Assert.Equal("ButtonClick", Get<AudioSource>("Main Camera").oneShots.Single().name);
        Assert.Contains("load Zombies Bus Attack", Run("press LevelController OnNext"));
        Assert.True(Find("Loading").activeSelf);
        // From (3, 3), Next advances both the current level and the unlocked count to 4.
        Assert.Equal((4, 4), Progress);

        PlayerPrefs.SetInt("rate", 1);
        Start("LevelFail");
        Assert.False(Find("RatePopup").activeSelf);
        Assert.Contains("load Zombies Bus Attack", Run("press LevelController OnRestart"));
        Assert.Equal((4, 4), Progress);
        Assert.Contains("load MainMenu", Run("press LevelController OnHome"));
        // Restart on LevelFail leaves progress at (4, 4), while Home moves it to (5, 5).
        Assert.Equal((5, 5), Progress);
    }

    [Fact]
    public void NextReplaysOlderLevelsAndWrapsAfterTheTenth()
    {
        // With current level 2 below the 6 unlocked, Next raises only the level, to 3, and a
        // following Home leaves (6, 3).
        SetProgress(6, 2);
        Start("LevelComplete");
        Run("press LevelController OnNext");
        Assert.Equal((6, 3), Progress);
        Run("press LevelController OnHome");
        Assert.Equal((6, 3), Progress);
        SetProgress(10, 10);
        Run("press LevelController OnNext");
        // At level 10, Next wraps the level to 1 and keeps ten levels unlocked.
        Assert.Equal((10, 1), Progress);
    }

    [Fact]
    public void WithAdsRemovedNoAdIsShownAndTheRemoveAdsButtonsHide()
    {
        PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
        var output = Start("MainMenu") + Run("frames 1", "key Escape", "frames 1", "press MainMenuController OnPlay");
        Assert.False(Find("RemoveAdsButton").activeSelf);
        output += Level(1) + RunOver(2) + Start("LevelComplete") + Run("frames 1");
        Assert.False(Find("RemoveAdsButton").activeSelf);
        output += Level(3) + RunOver(4) + MoveBus("level3Target");
        output += Level(1) + Run("press GameController OnRestart", "press GameController OnHome", "press GameController LevelComplete");
        Assert.DoesNotContain("ad:", output);
        // Counting the load lines shows that the level ends still happen while no ad is shown.
        Assert.Equal(4, output.Split('\n').Count(l => l == "load LevelComplete"));
    }
}
