/*
 * Checks what survives a relaunch: PlayerPrefs.Unload drops the loaded prefs so that Launch.Again
 * reads the file anew. It covers the passed level and the best score, which setting lower values
 * does not reduce, the coins, settings and rate state, and the once-a-day check under another
 * culture.
 */
using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void PassedLevelAndBestScoreAreSavedAndNeverLowered()
    {
        Scene scene = Launch.Fresh();
        Launch.PlayToEnd(scene, 60);
        int best = scene.userData.score;
        Assert.True(best > 0);

        PlayerPrefs.Unload();
        string screen = Launch.Again().Screen();
        Assert.Contains("CurrentLevel: 2", screen);
        Assert.Contains("BestScore: BEST " + best, screen);
        // Lower values are ignored: the level stays 1 and the saved score stays the best.
        GameManager.userData.level = 0;
        GameManager.userData.score = 1;
        Assert.Equal(1, GameManager.userData.level);
        Assert.Equal(1, PlayerPrefs.GetInt("save - level"));
        Assert.Equal(best, PlayerPrefs.GetInt("save - score"));
    }

    [Fact]
    public void CoinsSettingsAndRateStateOutliveALaunchAndANewDayCountsOnce()
    {
        Launch.Fresh();
        UserDataManager data = GameManager.userData;
        data.gold = 25;
        data.isMute = true;
        data.NoVibration = true;
        data.RateTime = "2100010100";
        data.IsRate = 5;
        // Yesterday in invariant short-date form, so the next launch sees a new day.
        ObscuredPrefs.SetString("save - lastDay", DateTime.Now.AddDays(-1).ToString("d", CultureInfo.InvariantCulture));
        ObscuredPrefs.Save();

        PlayerPrefs.Unload();
        Launch.Again();
        data = GameManager.userData;
        Assert.Equal(25, data.gold);
        Assert.True(data.isMute);
        Assert.True(data.NoVibration);
        Assert.Equal("2100010100", data.RateTime);
        // The relaunch itself raised the saved 5 to 6.
        Assert.Equal(6, data.IsRate);
        Assert.True(data.IsNewDay());
        // The first call records today, so a second call on the same day is false.
        Assert.False(data.IsNewDay());

        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            // th-TH defaults to the Thai Buddhist calendar, its years 543 ahead, and the check
            // must still find the same day.
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            Assert.False(data.IsNewDay());
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
