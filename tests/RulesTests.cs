/*
 * Each test starts a run, forces one case by writing StaticVariables or calling a GameController
 * spawn method directly, and then runs frames until the expected state appears, with Until putting
 * a limit on the wait. Outcomes are read from statistics saved in PlayerPrefs, static flags, the
 * sound, ad and URL lines the engine logs, and the textures drawn. Pause and Restart wrap click
 * sequences that several tests share.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths the jobs rest on.
public class RulesTests : GameTest
{
    [Fact]
    public void Spawning_OverALongRunEveryKindOfObstacleAndPickupComes()
    {
        // The fixed seed makes the spawn order repeatable. The loop runs up to 600 shielded
        // 30-frame steps and stops as soon as all 11 kinds have been seen.
        Run("seed 1");
        StartRun();
        var kinds = new HashSet<string>();
        for (int i = 0; i < 600 && kinds.Count < 11; i++)
        {
            Survive(30, true);
            foreach (GameObject go in Descendants(Find("Bone1")))
            {
                // Wave and slide are tested before plain BlockCollision, so a moving barrier
                // counts only as its own kind.
                if (go.GetComponent<DynamicWaveBarrierElement>()) kinds.Add("wave");
                else if (go.GetComponent<DynamicSlideBarrierElement>()) kinds.Add("slide");
                else if (go.GetComponent<BlockCollision>()) kinds.Add("barrier");
                if (go.GetComponent<UpdateLaserStand>()) kinds.Add("laser");
                if (go.GetComponent<BlackHoleBlockCollisions>()) kinds.Add("black hole");
                if (go.GetComponent<RotateTrackRing>()) kinds.Add("ring");
                if (go.name == "TonnelPrefab(Clone)") kinds.Add("tunnel");
                if (go.GetComponent<BonusCollisions>() is BonusCollisions b)
                    kinds.Add(b.gameItemId == 4 ? "portal" : b.gameItemId >= 5 ? "score" : b.gameItemId == 3 ? "hammer" : "antibonus");
            }
        }
        Assert.Equal(new[] { "antibonus", "barrier", "black hole", "hammer", "laser", "portal", "ring", "score", "slide", "tunnel", "wave" }, kinds.OrderBy(k => k));
    }

    [Fact]
    public void Difficulty_RisesOneStepAFrameEvery250_CappedAt24()
    {
        StartRun();
        // Hammers keep the run alive. A distance of 100000 lies far above the cap, so each frame
        // adds one step until difficulty reaches 24.
        StaticVariables.bonusHammer = 3;
        StaticVariables.distance = 100000;
        int before = StaticVariables.difficulty;
        Run("frames 1");
        Assert.Equal(before + 1, StaticVariables.difficulty);
        Survive(60);
        Assert.Equal(24, StaticVariables.difficulty);
    }

    [Fact]
    public void Hammers_CappedAt3_DrawnAsAColumnWhenTheVectorIs1()
    {
        StartRun();
        // hammersVector 1 lays the icons out as a column from hammersPos (10, 20).
        Run("set StaticVariables.bonusHammer 3", "set StaticVariables.hammersVector 1", "set StaticVariables.hammersPos 10,20");
        Controller.CreateAntibonus(3, new Vector2(0.5f, 0.5f));
        // A hammer pickup taken at 3 hammers plays BonusSound but leaves the count at 3.
        Assert.True(Until(() => Count("sound BonusSound") == 1, 400));
        Assert.Equal(3, StaticVariables.bonusHammer);
        Run("frames 1");
        var icons = EngineHost.Draws.Where(d => d.texture == "screenHammer").ToArray();
        // The icons step down by 96: 20, 116, 212.
        Assert.Equal(new[] { 20f, 116f, 212f }, icons.Select(d => d.rect.y));
        Assert.All(icons, d => Assert.Equal(10, d.rect.x));
    }

    [Fact]
    public void Antibonus_TakenWhileAnotherRuns_AddsNothingButSounds()
    {
        StartRun();
        Controller.CreateAntibonus(1, new Vector2(0.5f, 0.5f));
        Assert.True(Until(() => Get<AB_Accelerate>("MAIN_CONTROLLER") != null, 400));
        Controller.CreateAntibonus(2, new Vector2(0.5f, 0.5f));
        // Hammers are refilled on each check so that blocks cannot end the run while the second
        // antibonus approaches.
        Assert.True(Until(() => { StaticVariables.bonusHammer = 3; return Count("sound AntiBonusSound") == 2; }, 400));
        Run("frames 1");
        Assert.Null(Get<AB_ReverseControl>("MAIN_CONTROLLER"));
        // Only the sound plays. No reverse control starts while the acceleration runs.
        Assert.False(StaticVariables.ABRCIsNow);
    }

    [Fact]
    public void Laser_AtExactly20000_TheShieldDoesNotHold()
    {
        StartRun();
        Controller.CreateLaserStand(1, 2);
        GameObject stand = Newest();
        // Each frame the ship is moved under a beam and the score is reset to 20000. The shield
        // needs more than 20000, as G9 shows with 20001, so this contact ends the run.
        Assert.True(Until(() =>
        {
            foreach (var beam in Descendants(stand)) if (beam.GetComponent<LaserCollisions>()) PlayerControl.posX = beam.transform.position.x;
            StaticVariables.bonusHammer = 3;
            StaticVariables.playerScore = 20000;
            return StaticVariables.preGameOver;
        }, 400));
        Assert.Equal(1, Pref("Statistics_DeathByLaser"));
        // The contact pivot stays off because the shield never held.
        Assert.False(StaticVariables.FlyingLaserContactPivot.activeSelf);
    }

    [Fact]
    public void BlackHole_BreaksOnAHammer_OtherwiseEndsTheRunAndIsCounted()
    {
        StartRun();
        Controller.CreateBlackHole();
        GameObject hole = Newest();
        SteerInto(hole);
        // With one hammer, the hole is broken, the hammer is spent and the run goes on without a
        // count.
        StaticVariables.bonusHammer = 1;
        Assert.True(Until(() => StaticVariables.bonusHammer == 0, 400));
        Run("frames 1");
        // A destroyed Unity object compares as false.
        Assert.False(hole);
        Assert.False(StaticVariables.preGameOver);
        Assert.Equal(0, Pref("Statistics_BlackHoles"));

        // With no hammers left, the second hole ends the run, counts it and takes the Decal as its
        // child.
        Controller.CreateBlackHole();
        hole = Newest();
        SteerInto(hole);
        Assert.True(Until(() => StaticVariables.preGameOver, 400));
        Assert.Equal(1, Pref("Statistics_BlackHoles"));
        Assert.Same(hole.transform, Find("Decal").transform.parent);
        Assert.True(Until(() => StaticVariables.gameOver, 300));
    }

    [Fact]
    public void PhysicsCollision_EndsTheGameAtOnce_AndSavesTheRun()
    {
        StartRun();
        // The collide command fires the physics collision directly, so gameOver holds with no
        // frame run. One frame later the score of 40 is saved as the last distance.
        Run("set StaticVariables.playerScore 40", "collide Player Decal");
        Assert.True(StaticVariables.gameOver);
        Assert.Equal(0, StaticVariables.speed);
        Assert.False(Find("Player/Flying"));
        Assert.Contains("sound crash", Log.ToString());
        Assert.True(Find("Player/animCrash").GetComponent<Animation>().isPlaying);
        Run("frames 1");
        Assert.Equal(40, Pref("Statistics_LastDistance"));
        Assert.True(Materials.GameOverMusic.isPlaying);
    }

    void Pause() { Run("key Escape", "frames 1"); }

    [Fact]
    public void PauseMenu_SlidersRun0To8_EscapeStepsBackALevelAndSaves()
    {
        StartRun();
        Pause();
        // The sliders span 0 to 8. Sound is first pushed to 0, then set to 8 and saved on Escape,
        // while music ends at 0. A value of 8 gives the bonus sound volume 1.
        Run("click 640 300", "click 640 170", "click 1150 230", "click 778 360", "frames 8");
        Assert.Equal(0, Pref("Options_Audio_volumeSound"));
        Run("click 600 360", "key Escape", "frames 3");
        Assert.Equal(8, Pref("Options_Audio_volumeSound"));
        Assert.Equal(0, Pref("Options_Audio_volumeMusic"));
        Assert.Equal(1f, Materials.BonusSound.volume);
        Assert.True(Drew("audioBTN"));
        // The first Escape only steps back to the pause page, so the run stays paused until the
        // second one.
        Assert.True(StaticVariables.paused);
        Run("key Escape", "frames 1");
        Assert.True(Drew("resumeBTN"));
        Run("key Escape", "frames 1");
        Assert.False(StaticVariables.paused);
    }

    [Fact]
    public void PauseMenu_ControlsPageSavesSensitivityInvertAxisAndControlType()
    {
        StartRun();
        Pause();
        // The controls page sets sensitivity 1 and invert axis. The touch that ends at 1150 390
        // picks touch control, which is then drawn as touchTex. The back click saves all three to
        // PlayerPrefs and to StaticVariables.
        Run("click 640 300", "click 640 300", "click 700 130", "click 700 260", "touch 1150 390 Ended", "frames 9");
        Assert.True(Drew("touchTex"));
        Run("click 640 550", "frames 2");
        Assert.Equal(1, Pref("Options_Controls_SensivityValue"));
        Assert.Equal(1, Pref("Options_Controls_InvertAxisValue"));
        Assert.Equal(1, Pref("Options_Controls_ControlTypeValue"));
        Assert.Equal(1, StaticVariables.SensivityValue);
        Assert.Equal(1, StaticVariables.InvertAxisCBValue);
        Assert.Equal(1, StaticVariables.ControlTypeValue);
    }

    [Fact]
    public void PauseMenu_LayoutEditor_DefaultPlacesTheButtons_DragIsClampedToTheScreen_BackSaves()
    {
        StartRun();
        Pause();
        // The distance text is shown while the layout editor is open and hidden again once the
        // pause page returns.
        Run("click 640 300", "click 640 420", "frames 4");
        Assert.True(Find("Main Camera/TXTDistancePivot/TXTDistance"));
        // The click on Default places the buttons, and the drag starting at 40 200 goes to -500
        // 2000, off the screen. The saved hammer position stays on screen, with X 0. Back at 640
        // 550 saves everything.
        Run("click 640 420", "touch 40 200 Began", "touch -500 2000 Moved", "touch -500 2000 Ended", "frames 5", "click 640 550", "frames 2");
        Assert.Equal(1039, Pref("Options_Controls_JumpBtnCoordX"));
        Assert.Equal(620, Pref("Options_Controls_JumpBtnCoordY"));
        Assert.Equal(1180, Pref("Options_Controls_DoubleJumpBtnCoordX"));
        Assert.Equal(479, Pref("Options_Controls_DoubleJumpBtnCoordY"));
        Assert.Equal(1, Pref("Options_Controls_BonusHammerVector"));
        Assert.Equal(0, Pref("Options_Controls_BonusHammerCoordX"));
        Assert.Equal(432, Pref("Options_Controls_BonusHammerCoordY"));
        Assert.Equal(new Vector2(1039, 620), StaticVariables.buttonJumpPos);
        Assert.False(Find("Main Camera/TXTDistancePivot/TXTDistance"));
    }

    [Fact]
    public void PauseMenu_MainMenuAndExitConfirmations_SaveTheStatistics()
    {
        StartRun();
        Pause();
        StaticVariables.playerScore = 500;
        // Main menu is declined at 1000 500 and exit is confirmed at 300 500. Quitting saves the
        // statistics: 500 becomes the best score, the upload flag is 0 for a new best, and 9 whole
        // seconds of play are added.
        Run("click 640 550", "click 1000 500", "frames 4");
        Assert.True(Drew("resumeBTN"));
        Run("click 640 550", "click 300 500", "frames 4");
        Assert.True(Shell.Quit);
        Assert.Equal(500, Pref("Statistics_BestScore"));
        Assert.Equal(0, Pref("Upload_Score_Flag"));
        Assert.Equal(9, Pref("Statistics_TotalPlayTime"));

        // The prefs file outlives the reset. The second run adds another 9 s, giving 18, and its
        // lower score of 100 changes only the last distance.
        EngineHost.Reset();
        StartRun();
        Pause();
        StaticVariables.playerScore = 100;
        Run("click 640 420", "click 300 500", "frames 5");
        Assert.Equal("sceneMenu", EngineHost.CurrentScene);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(500, Pref("Statistics_BestScore"));
        Assert.Equal(100, Pref("Statistics_LastDistance"));
        Assert.Equal(18, Pref("Statistics_TotalPlayTime"));
    }

    [Fact]
    public void LastSteps_ALowerScoreKeepsTheBestAndSetsTheUploadFlag()
    {
        // These saved values are too high for a fresh run to beat, so best score and longest play
        // time stay the same, the upload flag is set to 1 and the upload button is not drawn.
        PlayerPrefs.SetInt("Statistics_BestScore", 1000000);
        PlayerPrefs.SetInt("Statistics_LongestPlayTime", 500);
        StartRun();
        CrashToGameOver();
        Assert.Equal(1000000, Pref("Statistics_BestScore"));
        Assert.Equal(500, Pref("Statistics_LongestPlayTime"));
        Assert.Equal(1, Pref("Upload_Score_Flag"));
        Assert.Equal(1, StaticVariables.uploadScoreFlag);
        Assert.False(Drew("uploadScoreBTN"));
    }

    /// <summary>
    /// Restart clicks restart, runs 5 frames for the reload and then 545 frames to pass the intro,
    /// as StartRun does.
    /// </summary>
    void Restart() { Run("click 150 680", "frames 5", "frames 545"); }

    [Fact]
    public void GameOverMenu_EveryThirdGameOverPromptsForTheFullVersion()
    {
        StartRun();
        CrashToGameOver();
        Restart();
        CrashToGameOver();
        Assert.False(Drew("buyFullVersionTex"));
        Restart();
        CrashToGameOver();
        // The third game over shows the full-version prompt in place of the restart button.
        // Clicking it opens the store page, brings back the menu and resets
        // AdCounter.msgFullVerCounter to 0.
        Assert.True(Drew("buyFullVersionTex"));
        Assert.False(Drew("restartBTN"));
        Run("click 460 620", "frames 3");
        Assert.Contains("open URL https://play.google.com/store/apps/details", Log.ToString());
        Assert.True(Drew("restartBTN"));
        Assert.Equal(0, AdCounter.msgFullVerCounter);
    }

    [Fact]
    public void GameOverMenu_UploadLeadsToTheFreeVersionNotice_NeverToNameEntry()
    {
        StartRun();
        CrashToGameOver();
        Assert.True(Drew("uploadScoreBTN"));
        // Upload only ever shows the free-version notice. The name-entry textures are never drawn,
        // and closing the notice at 850 620 opens no URL.
        Run("click 640 400", "frames 3");
        Assert.True(Drew("freeVersionErrorTex"));
        Assert.False(Drew("texEnterYourName") || Drew("fontBGTexture") || Drew("sendBTN"));
        Run("click 850 620", "frames 3");
        Assert.True(Drew("uploadScoreBTN"));
        Assert.DoesNotContain("open URL", Log.ToString());
    }

    [Fact]
    public void GameOverMenu_ExitCanBeDeclined_MainMenuConfirmed()
    {
        StartRun();
        CrashToGameOver();
        // Exit declined at 1000 500 leaves the game-over menu. Main menu confirmed at 300 500
        // loads sceneMenu, using the same confirm spots as the pause menu.
        Run("click 1150 680", "frames 3");
        Assert.True(Drew("exitConfirmTexture"));
        Run("click 1000 500", "frames 3");
        Assert.True(Drew("restartBTN"));
        Assert.False(Shell.Quit);
        Run("click 700 680", "frames 3");
        Assert.True(Drew("quitToMainMenuConfirmTexture"));
        Run("click 300 500", "frames 3");
        Assert.Equal("sceneMenu", EngineHost.CurrentScene);
    }

    [Fact]
    public void Ads_InterstitialOnTheFourthGameOverOrAfter180s_BannerAndRequestWhenNotLoaded()
    {
        StartRun();
        // Each switch of gameOver to true counts as a game over. Out of four, the fourth shows the
        // interstitial and the other three show a banner. There are two requests, one from
        // StartRun and one after the show.
        for (int i = 1; i <= 4; i++) Run("set StaticVariables.gameOver True", "frames 1", "set StaticVariables.gameOver False", "frames 1");
        Assert.Equal(1, Count("ad ShowInterstitial"));
        Assert.Equal(2, Count("ad RequestInterstitial"));
        Assert.Equal(3, Count("ad ShowBanner"));
        // With the timer at 0, the fifth game over finds no interstitial loaded, so it shows a
        // banner and requests one. The sixth then shows it.
        Run("set AdsController.timerInter 0", "set StaticVariables.gameOver True", "frames 1");
        Assert.Equal(1, Count("ad ShowInterstitial"));
        Assert.Equal(4, Count("ad ShowBanner"));
        Assert.Equal(3, Count("ad RequestInterstitial"));
        Run("set StaticVariables.gameOver False", "frames 1", "set StaticVariables.gameOver True", "frames 1");
        Assert.Equal(2, Count("ad ShowInterstitial"));
    }

    [Fact]
    public void CheckString_ShortensFromTheEnd()
    {
        // The scene is loaded without running frames, because checkString is called directly.
        // Strings of up to 8 characters come back unchanged. "abcdefghij" loses its last
        // character, and "Ab$c" loses its "c".
        Load("sceneMain");
        var menu = Get<UpdateGameOverMenu>("MAIN_CONTROLLER");
        Assert.Equal("", menu.checkString(""));
        Assert.Equal("player_1", menu.checkString("player_1"));
        Assert.Equal("abcdefghi", menu.checkString("abcdefghij"));
        Assert.Equal("Ab$", menu.checkString("Ab$c"));
    }
}
