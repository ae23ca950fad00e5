/*
 * Tests the menus a run in sceneMain shows: the pause menu opened by Escape, the game-over menu
 * after a crash, and the ad calls logged around them. Each test passes the intro with StartRun,
 * drives the menu with key and click commands, and reads the result from PlayerPrefs, static game
 * state, drawn textures and the log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuInGameTests : GameTest
{
    [Fact]
    public void G12_PauseMenu_EscapePauses_AudioPageSavesTheVolume_EscapeResumes()
    {
        StartRun();
        Run("key Escape", "frames 1");
        Assert.True(StaticVariables.paused);
        // Pausing sets timeScale to 0 and hides the distance text for as long as the menu is up.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Find("Main Camera/TXTDistancePivot/TXTDistance"));
        Assert.True(Drew("resumeBTN") && Drew("optionsBTN") && Drew("mainmenuBTN") && Drew("exitBTN"));
        // The distance is kept so the test can check that the frames spent in the menus leave it
        // unchanged.
        float z = Find("Player/CameraPivot").transform.position.z, distance = StaticVariables.distance;
        Run("click 640 300", "click 640 170", "click 950 230", "click 640 550", "frames 8");
        Assert.Equal(5, Pref("Options_Audio_volumeSound"));
        Assert.Equal(5, StaticVariables.soundVolume);
        // Volume bars run 0 to 8 and the sound volume is value / 8, so 5 gives 0.625.
        Assert.Equal(0.625f, Materials.CrashSound.volume);
        Assert.Equal(distance, StaticVariables.distance);
        Assert.True(Drew("audioBTN"));
        // The first Escape steps back from the audio page to the pause page and the second resumes
        // the run.
        Run("key Escape", "key Escape", "frames 2");
        Assert.False(StaticVariables.paused);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("Main Camera/TXTDistancePivot/TXTDistance"));
        Run("frames 1");
        // One frame at timeScale 1 must move the run on again.
        Assert.True(StaticVariables.distance > distance);
    }

    [Fact]
    public void G13_GameOverMenu_ShowsTheScoreInDigits_RestartLoadsANewRun()
    {
        StartRun();
        CrashToGameOver();
        // The score is drawn from the last distance times 5, rounded up. Each digit is one
        // fontNumsTex glyph with texture x = digit / 10, drawn last digit first, so 40 gives "200"
        // and x values 0, 0, 0.2.
        string digits = Mathf.Ceil(Pref("Statistics_LastDistance") * 5).ToString();
        var glyphs = EngineHost.Draws.Where(d => d.texture == "fontNumsTex").ToArray();
        Assert.Equal(digits.Length, glyphs.Length);
        Assert.Equal(digits.Reverse().Select(c => (c - '0') / 10f), glyphs.Select(g => g.texCoords.Value.x));
        Assert.True(Drew("restartBTN") && Drew("mainmenuBTN") && Drew("exitBTN"));
        Assert.False(Find("Main Camera/TXTDistancePivot/TXTDistance"));
        Run("click 150 680", "frames 5");
        // Restart loads sceneMain again, which counts a second game played and starts the intro
        // again.
        Assert.Equal(2, Pref("Statistics_TotalGamesPlayed"));
        Assert.False(StaticVariables.gameOver);
        Assert.True(StaticVariables.startEff);
        Assert.True(Find("Main Camera/TXTDistancePivot/TXTDistance"));
    }

    [Fact]
    public void G14_Ads_BannerOnPauseAndGameOver_OneAdsControllerAcrossLoads()
    {
        StartRun();
        Assert.Contains("ad RequestInterstitial", Log.ToString());
        Run("key Escape", "frames 1");
        // EndsWith checks that the banner call was the last thing the engine logged.
        Assert.EndsWith("ad ShowBanner", Log.ToString().Trim());
        Run("key Escape", "frames 1");
        Assert.EndsWith("ad HideBanner", Log.ToString().Trim());
        CrashToGameOver();
        Assert.Equal(2, Count("ad ShowBanner"));
        Run("click 150 680", "frames 5");
        // After the reload there is still one AdsController, and its static counter is still 1.
        Assert.Single(All<AdsController>());
        Assert.Equal(1, AdsController.counter);
    }
}
