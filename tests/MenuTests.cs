/*
 * Drives the MainMenu and LevelSelection scenes through button presses, clicks and the Escape key.
 * It checks sound switching, popups, ad and analytics output and store links. It also checks how
 * the level selector and level picker step through levels, respect locks and load the gameplay
 * scene. Menu controllers are reached by object name through Run commands, and results are read
 * from active objects, audio sources, PlayerPrefs and the printed output.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    const string Store = "url https://play.google.com/store/apps/details?id=com.example.zombieattack";
    const string Developer = "url https://play.google.com/store/apps/developer?id=Sample+Studio";

    [Fact]
    public void MainMenuSwitchesSoundAndOpensItsPopups()
    {
        // A stored SoundEnabled of 1 is the muted state here: the off icon shows and the menu
        // music does not play. SoundOff sets it to 0 and starts the music.
        PlayerPrefs.SetInt("SoundEnabled", 1);
        Start("MainMenu");
        var music = Get<AudioSource>("MainMenu");
        Assert.True(Find("SoundOffIcon").activeSelf && !Find("SoundOnIcon").activeSelf && !music.isPlaying);
        Run("press MainMenu SoundOff");
        Assert.True(Find("SoundOnIcon").activeSelf && !Find("SoundOffIcon").activeSelf && music.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundEnabled"));
        Run("press MainMenu SoundOn");
        Assert.True(Find("SoundOffIcon").activeSelf && !music.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundEnabled"));

        // Escape is read while a frame runs, so a frame has to run after the key for the exit
        // popup to open.
        Run("key Escape", "frames 1");
        Assert.True(Find("ExitPopup").activeSelf);
        Run("press MainMenu No");
        Assert.False(Find("ExitPopup").activeSelf);
        Assert.Contains(Developer, Run("press MainMenu MoreApps"));
        Run("press MainMenu RateUs");
        Assert.True(Find("RateUsPopup").activeSelf);
        Assert.Contains(Store, Run("press MainMenu LikeIt"));
        Run("press MainMenu Later");
        Assert.False(Find("RateUsPopup").activeSelf);
        Assert.Contains("load LevelSelection", Run("press MainMenu Next"));
        Assert.Contains("quit", Run("press MainMenu Yes"));
    }

    [Fact]
    public void OpenRatingPopupBlocksTheOtherButtonsAndEscape()
    {
        Start("MainMenu");
        Run("press MainMenu RateUs");
        // With the rating popup open, navigation, links, the sound switch and Escape all have no
        // effect, and SoundEnabled stays 0.
        var output = Run("press MainMenu Next", "press MainMenu MoreApps", "press MainMenu SoundOn", "key Escape", "frames 1");
        Assert.DoesNotContain("load", output);
        Assert.DoesNotContain("url", output);
        Assert.False(Find("ExitPopup").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundEnabled"));
        Run("press MainMenu Later", "key Escape", "frames 1");
        Assert.True(Find("ExitPopup").activeSelf);
    }

    [Fact]
    public void MainMenuControllerShowsAdsAndTheExitMenu()
    {
        // Starting the menu sets up the banner, loads both interstitials and reports the analytics
        // start, in that order.
        Assert.Contains("ad: set up banner banner at topLeft\nad: load interstitial-start\nad: load interstitial-gameplay-end\nanalytics: started", Start("MainMenu"));
        Assert.Contains(Developer, Run("press MainMenuController OnMoreApps"));
        Run("press MainMenuController ButtonSound");
        Assert.Equal("ButtonClick", Get<AudioSource>("Main Camera").oneShots.Single().name);
        Assert.Contains("ad: show interstitial-start", Run("key Escape", "frames 1"));
        Assert.True(Find("ExitMenu").activeSelf);
        Run("press MainMenuController OnNo");
        Assert.False(Find("ExitMenu").activeSelf);
        Assert.Contains("ad: show interstitial-start\nload LevelSelection", Run("press MainMenuController OnPlay"));
        Assert.Contains("quit", Run("press MainMenuController OnYes"));
    }

    [Fact]
    public void LevelSelectorStepsThroughLevelsAndLoadsOnlyUnlockedOnes()
    {
        // A stored LevelNo of 4 is reset to 1 on entering the selector, with one level unlocked,
        // so level 1 shows as unlocked.
        PlayerPrefs.SetInt("LevelNo", 4);
        Start("LevelSelection");
        var locked = Get<Image>("Level_Locked");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnLockedLevels"));
        Assert.False(locked.enabled);
        // Going back from level 1 prints a line containing "no" and leaves the level at 1.
        Assert.Contains("no", Run("press UI_LevelManager OnBackward"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));

        Run("press UI_LevelManager OnForward");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("Level2", Get<Image>("LevelImage").sprite.name);
        Assert.Equal("LevelNo2", Get<Image>("LevelNoImage").sprite.name);
        Assert.True(locked.enabled);
        // Level 2 is beyond the one unlocked level, so Select opens the locked dialog instead of
        // loading.
        Assert.DoesNotContain("load", Run("press UI_LevelManager OnSelect"));
        Assert.True(Find("LockedDialog").activeSelf);
        Run("press UI_LevelManager OnOK");
        Assert.False(Find("LockedDialog").activeSelf);

        Run("press UI_LevelManager OnBackward");
        Assert.False(locked.enabled);
        Assert.Contains("load Zombies Bus Attack", Run("press UI_LevelManager OnSelect"));
        Assert.True(Find("Loading").activeSelf);
        Assert.Contains("load MainMenu", Run("press UI_LevelManager OnBack"));
        // The seven oneShots match the seven presses made on the selector: Backward, Forward,
        // Select, OK, Backward, Select and Back.
        Assert.Equal(7, Get<AudioSource>("Main Camera").oneShots.Count);
    }

    [Fact]
    public void LevelSelectorStopsAtTheLastLevel()
    {
        PlayerPrefs.SetInt("UnLockedLevels", 10);
        Start("LevelSelection");
        // Ten steps forward from level 1 would reach 11, but the selector stops at 10, which the
        // stored ten has unlocked.
        Run(Enumerable.Repeat("press UI_LevelManager OnForward", 10).ToArray());
        Assert.Equal(10, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("Level10", Get<Image>("LevelImage").sprite.name);
        Assert.False(Get<Image>("Level_Locked").enabled);
    }

    [Fact]
    public void LevelPickerPlaysTheTappedLevel()
    {
        Start("LevelSelection");
        Assert.True(Get<AudioSource>("Levels").isPlaying);
        Assert.False(Find("Next").activeSelf);
        Assert.All(Enumerable.Range(1, 10), i =>
        {
            Assert.False(Find("LevelInfo" + i).activeSelf);
            Assert.False(Find("Tile" + i + "Lock").activeSelf);
            Assert.NotNull(Get<BoxCollider>("Tile" + i));
        });

        // Tapping tile 7 sets level 7 with 20 zombies and a score of 8, and shows only its info
        // panel and the Next button.
        Run("click Tile7", "frames 1");
        Assert.Equal((7, 20, 8), (Constants.Level, Constants.noOfZombies, PlayerPrefs.GetInt("score")));
        Assert.Equal(new[] { "LevelInfo7", "Next" }, Engine.Objects.Where(o => o.activeSelf && (o.name.StartsWith("LevelInfo") || o.name == "Next")).Select(o => o.name));
        // The video button prints its message and hides Next without loading, so tile 7 is tapped
        // again to bring Next back.
        var video = Run("click VideoButton", "frames 2");
        Assert.Contains("Video button pressed", video);
        Assert.DoesNotContain("load", video);
        Assert.False(Find("Next").activeSelf);
        Run("click Tile7", "frames 1");
        Assert.Contains("load Zombies Bus Attack", Run("click Next", "frames 1"));
        Assert.True(Find("Loading").activeSelf);
        Assert.False(Find("Back").activeSelf);
        // A load takes effect at the start of the next frame, so one more frame is needed before
        // level7 is active.
        Run("frames 1");
        Assert.True(Find("level7").activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt("LevelNo"));
    }

    [Fact]
    public void LevelPickerBackAndEscapeGoToTheMainMenu()
    {
        // With sound muted, the picker's music stays off and the Back click plays no sound.
        PlayerPrefs.SetInt("SoundEnabled", 1);
        Start("LevelSelection");
        Assert.False(Get<AudioSource>("Levels").isPlaying);
        Run("click Tile2", "frames 1");
        Assert.Contains("load MainMenu", Run("click Back", "frames 1"));
        Assert.False(Find("Next").activeSelf);
        Assert.Empty(Get<AudioSource>("Levels").oneShots);
        Start("LevelSelection");
        Assert.Contains("load MainMenu", Run("key Escape", "frames 1"));
    }
}
