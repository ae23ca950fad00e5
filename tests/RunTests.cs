/*
 * Follows a run of sceneMain from the intro over the track, steering, pickups, antibonuses,
 * portal, lasers, bends and score text to the crash. Most tests create the object under test
 * through a GameController spawn method, take it with Newest and keep the run alive with Survive,
 * or by refilling bonusHammer inside Until conditions, so that other spawns do not end it. Fixed
 * seeds make the random course repeatable where a test needs certain spawns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{

    [Fact]
    public void G1_LevelStart_OptionsLoadedIntroRunsToSpeed60()
    {
        // On the 0 to 8 scale, volumes 4 and 2 give 0.5 and 0.25. Sensitivity 3 is copied into
        // StaticVariables.
        PlayerPrefs.SetInt("Options_Audio_volumeSound", 4);
        PlayerPrefs.SetInt("Options_Audio_volumeMusic", 2);
        PlayerPrefs.SetInt("Options_Controls_SensivityValue", 3);
        Load("sceneMain");
        Run("frames 1");
        // The first load of sceneMain counts the first game played.
        Assert.Equal(1, Pref("Statistics_TotalGamesPlayed"));
        Assert.Equal(0.5f, Materials.CrashSound.volume);
        Assert.Equal(0.25f, Materials.MainMusic.volume);
        Assert.False(StaticVariables.FlyingCrashPivot.activeSelf || StaticVariables.FlyingLaserCrashPivot.activeSelf || StaticVariables.FlyingLaserContactPivot.activeSelf);
        Assert.Equal(3, StaticVariables.SensivityValue);
        Assert.True(StaticVariables.startEff);
        Assert.Equal(8, All<UpdateHologram>().Length);
        // After 300 frames the camera has reached CamStartPivot and the speed is still 0. By 550
        // frames the intro is over, the speed is 60, the camera follows the player pivot and the
        // holograms have turned to 270 and 90 degrees.
        Run("frames 300");
        Assert.True(Vector3.Distance(Find("CamStartPivot").transform.position, Find("Main Camera").transform.position) < 0.5f);
        Assert.Equal(0, StaticVariables.speed);
        Run("frames 250");
        Assert.Null(Find("Main Camera/ControlTypePlane").GetComponent<Collider>());
        Assert.False(StaticVariables.startEff);
        Assert.Equal(60, StaticVariables.speed);
        Assert.True(Get<FlareLayer>("Main Camera").enabled && Get<FlareLayer>("ReflectionCamera").enabled);
        Assert.True(Vector3.Distance(Find("Player/CameraPivot").transform.position, Find("Main Camera").transform.position) < 0.5f);
        Assert.Equal(270, Find("StartHolograms/HoloLeft").transform.localEulerAngles.y, 1);
        Assert.Equal(90, Find("StartHolograms/HoloRight").transform.localEulerAngles.y, 1);
    }

    [Fact]
    public void G2_Track_BarriersRunFromBone15ToThePlayerAndAreRemoved_DistanceScoreAndDifficultyGrow()
    {
        StartRun();
        // The barrier appears at Bone15, at z ≈ 306.4.
        Controller.CreateBarrier(3, 1);
        GameObject barrier = Newest();
        Assert.NotNull(barrier.GetComponent<UpdateBlock>());
        Assert.Equal(306.4f, barrier.transform.position.z, 0);
        float distance = StaticVariables.distance, score = StaticVariables.playerScore;
        // At speed 60, distance and score each grow by 1 per frame, so 60 frames add 60 to each
        // and bring the barrier from 306.4 to about 246.
        Survive(60);
        Assert.Equal(60, StaticVariables.distance - distance, 0);
        Assert.Equal(60, StaticVariables.playerScore - score, 0);
        Assert.InRange(barrier.transform.position.z, 245, 247);
        // The barrier passes z 0 and is destroyed within a few frames.
        Assert.True(Until(() => !barrier || barrier.transform.position.z < 0, 400));
        Assert.True(Until(() => !barrier, 10));
        // A distance of 501 gives difficulty 3 once a few frames have run.
        StaticVariables.distance = 501;
        Run("frames 3");
        Assert.Equal(3, StaticVariables.difficulty);
        // The shown score is playerScore × 5, so 20001 gives 100005, past the 100000 that both
        // congratulation labels show.
        StaticVariables.playerScore = 20001;
        Run("frames 1");
        var labels = All<TextMesh>().Where(t => t.transform.parent.parent.name == "holoCongPrefab(Clone)").ToArray();
        Assert.Equal(2, labels.Length);
        Assert.All(labels, l => Assert.Equal("100000", l.text));
        Assert.Contains(All<UpdateHologram>(), h => h.GetComponent<Renderer>() is Renderer r && r.sharedMaterial == Controller.holoMatCongratulations);
    }

    [Fact]
    public void G3_Steering_TiltMovesWithinTheTrack_ButtonsAndSwipeJump()
    {
        StartRun();
        // At sensitivity 4, a tilt of 0.5 has moved the ship to between 1 and 3.4 after 4 frames,
        // and to the track edge at 3.5 after 44. Invert axis then sends it to -3.5.
        Run("set StaticVariables.SensivityValue 4", "tilt 0.5", "frames 4");
        Assert.InRange(PlayerPos.x, 1, 3.4f);
        Run("frames 40");
        Assert.Equal(3.5f, PlayerPos.x);
        Run("set StaticVariables.InvertAxisCBValue 1", "frames 90");
        Assert.Equal(-3.5f, PlayerPos.x);
        Run("tilt 0", "set StaticVariables.ControlTypeValue 1");
        // With touch control, an upward swipe jumps above 1.2 and the ship lands back at y 0.8.
        // The same swipe again reaches the same height.
        string[] up = { "touch 640 500 Began", "touch 640 300 Moved", "touch 640 200 Ended", "frames 13" };
        Run(up);
        float high = PlayerPos.y;
        Assert.True(high > 1.2f);
        Assert.True(Until(() => PlayerPos.y == 0.8f, 60));
        Run(up);
        Assert.Equal(high, PlayerPos.y, 3);
        Assert.True(Until(() => PlayerPos.y == 0.8f, 60));
        // A downward swipe makes a lower jump, at least 0.5 below the swipe jump.
        Run("touch 640 200 Began", "touch 640 400 Moved", "touch 640 500 Ended", "frames 13");
        Assert.InRange(PlayerPos.y, 1.2f, high - 0.5f);
        Assert.True(Until(() => PlayerPos.y == 0.8f, 60));
        // With control type 0, a touch at 10 10 hits the jump button, which rises above 2.
        Run("set StaticVariables.ControlTypeValue 0", "touch 10 10 Began", "frames 10");
        Assert.True(PlayerPos.y > 2);
        Assert.True(Until(() => PlayerPos.y == 0.8f, 60));
    }

    [Fact]
    public void G4_Crash_SavesStatisticsPlaysTheCrashAndEndsInGameOver()
    {
        // A best score of 5 is beaten by the run, so the crash saves a new best and leaves the
        // upload flag at 0.
        PlayerPrefs.SetInt("Statistics_BestScore", 5);
        StartRun();
        // A row of 8 blocks ends the run when no hammer is held.
        Controller.CreateBarrier(8, 1);
        Assert.True(Until(() => StaticVariables.preGameOver, 400));
        Assert.Equal(0, StaticVariables.speed);
        Assert.False(Find("Player/Flying"));
        Assert.True(StaticVariables.FlyingCrashPivot.activeSelf);
        Assert.NotNull(Find("Player").GetComponent<DropOnGround>());
        Assert.NotNull(Find("Player/GameOverCenter").GetComponent<RotateGameOverHologram>());
        // PlayerControl is removed on the crash, so steering stops.
        Assert.Null(Get<PlayerControl>("MAIN_CONTROLLER"));
        Run("frames 1");
        int score = (int)StaticVariables.playerScore;
        Assert.Equal(score, Pref("Statistics_BestScore"));
        Assert.Equal(score, Pref("Statistics_LastDistance"));
        Assert.Equal((int)Time.timeSinceLevelLoad, Pref("Statistics_LastPlayTime"));
        Assert.Equal(0, Pref("Upload_Score_Flag"));
        Assert.True(Materials.GameOverMusic.isPlaying);
        // LastSteps saves the statistics and then removes itself within the same frame.
        Assert.Null(Get<LastSteps>("MAIN_CONTROLLER"));
        Assert.True(Find("Player/GameOverCenter/GameOverHologram").activeSelf);
        Assert.True(Until(() => StaticVariables.gameOver, 300));
        // The ship drops to y 0.767 by the time the game over comes.
        Assert.Equal(0.767f, PlayerPos.y, 3);
    }

    [Fact]
    public void G5_Hammer_PickupAddsOne_BlockBreaksInsteadOfEndingTheRun()
    {
        StartRun();
        // Antibonus id 3 is a hammer: it adds one, and one icon is drawn.
        Controller.CreateAntibonus(3, new Vector2(0.5f, 0.5f));
        Assert.True(Until(() => StaticVariables.bonusHammer == 1, 400));
        Run("frames 1");
        Assert.Single(EngineHost.Draws, d => d.texture == "screenHammer");
        // The full row is now broken by the hammer: the hammer is spent, one block crash is
        // counted, cracked pieces fly, the run goes on and no icon is left.
        Controller.CreateBarrier(8, 1);
        Assert.True(Until(() => StaticVariables.bonusHammer == 0, 400));
        Run("frames 1");
        Assert.Equal(1, Pref("Statistics_BlocksCrashed"));
        Assert.False(StaticVariables.preGameOver);
        Assert.NotEmpty(All<MoveCrackedBlock>());
        Assert.False(Drew("screenHammer"));
    }

    [Fact]
    public void G6_ScorePickup_Adds2000_FlashesThePlaneAndShatters()
    {
        StartRun();
        Controller.CreateBonusIncreaseScore(4, new Vector2(0.5f, 0.5f));
        GameObject pickup = Newest();
        float before = StaticVariables.playerScore;
        // The baseline moves with the normal growth of 1 per frame until one frame jumps by more
        // than 1000. The 2000 to 2002 range leaves room for that frame's own gain.
        Assert.True(Until(() => { bool hit = StaticVariables.playerScore - before > 1000; if (!hit) before = StaticVariables.playerScore; return hit; }, 400));
        Assert.InRange(StaticVariables.playerScore - before, 2000, 2002);
        GameObject plane = Find("Main Camera/TXTDistancePivot/TXTDistance/GameText/ScorePlaneInfo");
        // The info plane shows its 0.2 texture offset, and HideScoresBar fades its alpha below 0
        // before removing itself.
        Assert.Equal(0.2f, plane.GetComponent<Renderer>().sharedMaterial.mainTextureOffset.y);
        Assert.NotNull(plane.GetComponent<HideScoresBar>());
        // The pickup is blanked with emptyMat and replaced by one animated set of shards.
        Assert.Same(Materials.emptyMat, pickup.GetComponent<Renderer>().sharedMaterial);
        var shards = All<MoveCrackedDecal>().Single();
        Assert.Equal("increaseScore10", shards.transform.GetChild(0).GetComponent<Renderer>().sharedMaterial.name);
        Assert.True(shards.GetComponent<Animation>().isPlaying);
        Assert.True(Until(() => plane.GetComponent<HideScoresBar>() == null, 60));
        Assert.True(plane.GetComponent<Renderer>().sharedMaterial.color.a < 0);
    }

    [Fact]
    public void G7_Accelerate_SpeedsTo120AndBack_WithColoursAndMusic()
    {
        Run("seed 4");
        StartRun();
        Controller.CreateAntibonus(1, new Vector2(0.5f, 0.5f));
        Assert.True(Until(() => Get<AB_Accelerate>("MAIN_CONTROLLER") != null, 400));
        // Shielded frames survive the faster course. At 120 speed the antibonus music plays and
        // the city takes the second colour.
        Survive(300, true);
        Assert.Equal(120, StaticVariables.speed);
        Assert.True(Materials.AntibonusMusic.isPlaying);
        Assert.False(Materials.MainMusic.isPlaying);
        Assert.Equal(StaticVariables.cityColorSecond.r, StaticVariables.cityCurrentColor.r);
        // After 1500 frames in all, the effect has ended, the speed is back at 60, the colour is
        // basic again and the main music plays.
        Survive(1200, true);
        Assert.Null(Get<AB_Accelerate>("MAIN_CONTROLLER"));
        Assert.Equal(60, StaticVariables.speed);
        Assert.Equal(StaticVariables.cityBasicColor.r, StaticVariables.cityCurrentColor.r);
        Assert.True(Materials.MainMusic.isPlaying);
        Assert.False(Materials.AntibonusMusic.isPlaying);
    }

    [Fact]
    public void G7_ReverseControl_ReversesSteeringThenRestoresIt()
    {
        StartRun();
        Controller.CreateAntibonus(2, new Vector2(0.5f, 0.5f));
        Assert.True(Until(() => Get<AB_ReverseControl>("MAIN_CONTROLLER") != null, 400));
        Run("frames 1");
        Assert.True(StaticVariables.ABRCIsNow);
        Survive(240);
        // vectorControlCB of -1 flips the tilt, so 0.5 sends the ship to -3.5 in place of 3.5. The
        // value is 1 again once the effect ends.
        Assert.Equal(-1, PlayerControl.vectorControlCB);
        Run("set StaticVariables.SensivityValue 4", "tilt 0.5", "frames 60");
        Assert.Equal(-3.5f, PlayerPos.x);
        Run("tilt 0");
        Survive(1200);
        Assert.Null(Get<AB_ReverseControl>("MAIN_CONTROLLER"));
        Assert.Equal(1, PlayerControl.vectorControlCB);
        Assert.False(StaticVariables.ABRCIsNow);
    }

    [Fact]
    public void G8_Portal_SquashesTheSceneClearsTheTrackStreamsScoreAndRestores()
    {
        StartRun();
        // A barrier is placed ahead of the portal so that the clearing of the track can be
        // checked.
        Controller.CreateBarrier(2, 1);
        Controller.CreatePortal();
        GameObject portal = Newest();
        SteerInto(portal);
        // Hammers are refilled until the ship enters the portal and gets Warp.
        Assert.True(Until(() => { StaticVariables.bonusHammer = 3; return Find("Player").GetComponent<Warp>() != null; }, 400));
        // The track is squashed below half scale before portalActive turns on and the portal
        // object is destroyed.
        Assert.True(Until(() => Find("Track").transform.localScale.x < 0.5f, 60));
        Assert.True(Until(() => StaticVariables.portalActive, 120));
        Assert.False(portal);
        Assert.Equal(1, Pref("Statistics_Portals"));
        Assert.DoesNotContain(All<UpdateBlock>(), b => b.transform.position.z > 0);
        Assert.True(Materials.PortalMusic.isPlaying);
        float score = StaticVariables.playerScore;
        Survive(600);
        // During the portal, score pickups (ids 5 and above) stream onto the track.
        Assert.Contains(All<BonusCollisions>(), b => b.gameItemId >= 5);
        // When Warp ends, the track scale is 1 again, the sky pivot is unparented, Helper Scaler
        // is destroyed and the main music is back.
        Assert.True(Until(() => Find("Player").GetComponent<Warp>() == null, 700));
        Assert.False(StaticVariables.portalActive);
        Assert.Equal(1, Find("Track").transform.localScale.x);
        Assert.Null(Find("3DSBCamPivot").transform.parent);
        Assert.False(Find("Helper Scaler"));
        Assert.True(Materials.MainMusic.isPlaying && !Materials.PortalMusic.isPlaying);
    }

    /// <summary>
    /// The ship takes the x of each beam in turn, so the last beam found decides its lane.
    /// </summary>
    static void FollowBeam(GameObject stand)
    {
        foreach (var beam in Descendants(stand)) if (beam.GetComponent<LaserCollisions>() != null) PlayerControl.posX = beam.transform.position.x;
    }

    [Fact]
    public void G9_Laser_Over20000TheShieldCostsIt_OtherwiseTheRunEnds()
    {
        StartRun();
        // Above 20000 the shield holds and costs the score, which falls below 1000. The contact
        // effect shows and then hides.
        StaticVariables.playerScore = 20001;
        Controller.CreateLaserStand(1, 2);
        GameObject stand = Newest();
        Assert.True(Until(() => { FollowBeam(stand); StaticVariables.bonusHammer = 3; return StaticVariables.playerScore < 1000; }, 400));
        Assert.False(StaticVariables.preGameOver);
        Assert.True(StaticVariables.FlyingLaserContactPivot.activeSelf);
        Assert.NotNull(StaticVariables.FlyingLaserContactPivot.transform.GetChild(0).GetComponent<LaserContact>());
        Assert.True(Until(() => !StaticVariables.FlyingLaserContactPivot.activeSelf, 120));

        // The score is now too low for the shield, so this beam ends the run, counts a laser death
        // and starts Decelerate.
        Controller.CreateLaserStand(1, 2);
        stand = Newest();
        Assert.True(Until(() => { FollowBeam(stand); StaticVariables.bonusHammer = 3; return StaticVariables.preGameOver; }, 400));
        Assert.Equal(1, Pref("Statistics_DeathByLaser"));
        Assert.NotNull(Get<Decelerate>("MAIN_CONTROLLER"));
        Assert.NotNull(StaticVariables.FlyingLaserCrashPivot.transform.GetChild(0).GetComponent<LaserColCrash>());
        Assert.False(Find("Player/Flying"));
        Run("frames 30");
        // Within 30 frames the crash shards' _Blend has reached 1.
        Assert.True(Find("Player/FlyingLaserCrashPivot/FlyingLaserCrash/Shard1").GetComponent<Renderer>().sharedMaterial.GetFloat("_Blend") >= 1);
        Assert.True(Until(() => StaticVariables.gameOver, 300));
    }

    [Fact]
    public void G10_Bend_TurnSceneBonesBendAndStraighten_SkyTurns_BuildingsSpawn()
    {
        Run("seed 4");
        StartRun();
        Survive(120);
        // Buildings move 1 unit per frame, like the track, so 30 frames bring one 30 closer.
        Assert.True(Find("BuildingsPivot").transform.childCount > 0);
        GameObject building = Find("BuildingsPivot").transform.GetChild(0).gameObject;
        Assert.NotNull(building.GetComponent<UpdateBuilding>());
        float z = building.transform.position.z;
        Survive(30);
        Assert.Equal(z - 30, building.transform.position.z, 0);

        // A distance of 5800 starts the track rotation and adds one sky clone. 6850 starts
        // RotateTrackFirst, which bends the bones.
        StaticVariables.distance = 5800;
        Survive(2);
        Assert.True(StaticVariables.trackInRotation);
        Transform sky = Find("3DSBCamPivot").transform;
        Assert.Equal(1, Enumerable.Range(0, sky.childCount).Count(i => sky.GetChild(i).name.EndsWith("(Clone)")));
        StaticVariables.distance = 6850;
        Survive(2);
        Assert.NotNull(Find("Track").GetComponent<RotateTrackFirst>());
        int angle = StaticVariables.trackAngle;
        Survive(60);
        Assert.NotEqual(0, Find("Bone15").transform.localEulerAngles.z);
        // RotateTrackSecond straightens the track. When the rotation ends, bones 2 to 15 are
        // straight.
        Assert.True(Until(() => { StaticVariables.bonusHammer = 3; return Find("Track").GetComponent<RotateTrackSecond>() != null; }, 900));
        Assert.True(Until(() => { StaticVariables.bonusHammer = 3; return !StaticVariables.trackInRotation; }, 900));
        for (int i = 2; i <= 15; i++) Assert.Equal(Quaternion.identity, Find("Bone" + i).transform.localRotation);
        // The sky is left turned by (360 - angle) % 360, so an angle of 90 leaves it at 270.
        Assert.Equal((360 - angle) % 360, sky.eulerAngles.y, 0);
        Assert.Equal(0, Get<CreateBuildings>("MAIN_CONTROLLER").flag);
    }

    [Fact]
    public void G11_ScoreText_GroupsDigitsInThrees_PlanesFollowItsWidth()
    {
        StartRun();
        // Speed 0 stops the score from growing, so the text is exact: 246913.6 × 5 = 1234568,
        // grouped in threes as "1 234 568".
        Run("set StaticVariables.speed 0", "set StaticVariables.playerScore 246913.6", "frames 2");
        GameObject text = Find("Main Camera/TXTDistancePivot/TXTDistance/GameText");
        Assert.Equal("1 234 568", text.GetComponent<TextMesh>().text);
        Bounds b = text.GetComponent<Renderer>().bounds;
        // The info plane sits 0.14 past the right edge of the text.
        Assert.Equal(b.size.x + 0.14f, Find("Main Camera/TXTDistancePivot/TXTDistance/GameText/ScorePlaneInfo").transform.localPosition.x, 3);
        Transform label = Find("holoCongPrefab(Clone)/Pivot/Label").transform;
        // The label's child sits at half the text length plus 10.5, so a six-character label puts
        // it at 13.5.
        Assert.Equal(label.GetComponent<TextMesh>().text.Length / 2f + 10.5f, label.GetChild(0).localPosition.x, 2);
    }
}
