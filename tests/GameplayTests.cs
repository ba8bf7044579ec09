using UnityEngine;
using Xunit;

public class GameplayTests : Play
{
    [Fact]
    public void TimerCountsDownAndFailsTheLevelAtTheEnd()
    {
        PlayerPrefs.SetInt("rate", 1);
        Level(1);
        Run("frames 2");
        Get<TimeCounter>("TimeText").time = 3;
        Assert.DoesNotContain("load LevelFail", Run("frames 60"));
        Assert.Equal("00:01", Get<UnityEngine.UI.Text>("TimeText").text);
        Assert.Contains("load LevelFail", Run("frames 100"));
        Assert.Equal(0, PlayerPrefs.GetInt("rate"));
    }
}
