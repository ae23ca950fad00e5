/*
 * Tests sceneMenu, the start menu. The constructor loads the scene and runs two frames before
 * every test, so a test that writes PlayerPrefs first must load the scene again before the values
 * are read. Buttons are hit by clicks at screen coordinates. Results are read from button
 * backgrounds, the current scene, the shell's Quit flag, logged URLs and drawn textures.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    public MenuTests() { Load("sceneMenu"); Run("frames 2"); }

    [Fact]
    public void M1_MenuButtons_StatsAndOptionsShowPressed_StartGameLoadsTheRun()
    {
        // Stats and Options only switch their buttons to the active background and leave sceneMenu
        // loaded. Only Start Game at 640 475 changes the scene.
        Run("click 640 545", "click 640 615", "frames 4");
        // In this scene the controller object is "MAIN CONTROLLER", with a space. sceneMain names
        // it "MAIN_CONTROLLER".
        var buttons = Get<UpdateButtons>("MAIN CONTROLLER");
        Assert.Equal("Stats.active", buttons.Stats.normal.background.name);
        Assert.Equal("Options.active", buttons.Options.normal.background.name);
        Assert.Equal("sceneMenu", EngineHost.CurrentScene);
        Run("click 640 475", "frames 2");
        Assert.Equal("sceneMain", EngineHost.CurrentScene);
        // MAIN_CONTROLLER is found only once sceneMain has loaded.
        Assert.NotNull(Find("MAIN_CONTROLLER"));
    }

    [Fact]
    public void M1_ExitQuits()
    {
        Run("click 640 685", "frames 2");
        Assert.True(Shell.Quit);
    }

    [Fact]
    public void M2_StudioLinkOpensTheSite_HiddenWhenTheFlagIsSet()
    {
        Run("click 1100 695", "frames 2");
        Assert.Contains("open URL http://www.studio-site.example", Log.ToString());
        // Once siteLogoFlag is set, the link button is not drawn and a click in its place opens
        // nothing, so the log still holds one URL.
        Run("set StaticVariablesMenu.siteLogoFlag 1", "frames 1");
        Assert.False(Drew("velvaVanBTN"));
        Run("click 1100 695", "frames 2");
        Assert.Equal(1, Count("open URL"));
    }

    [Fact]
    public void M3_MenuItemsSlideAndLock_MaterialSwapsPast15_CameraStatsAndLogoMove()
    {
        Run("frames 1");
        // While the items are still sliding in, the raycast and Escape flags stay off. They are on
        // after 90 frames.
        Assert.False(Update3DButtons.enabledRayCastFlag);
        Assert.False(Update3DButtons.enabledEscapeFlag);
        Vector3 camera = Find("Main Camera").transform.eulerAngles;
        Quaternion logo = Find("Logo").transform.rotation;
        Run("frames 90");
        GameObject start = Find("MenuItems/ItemStartGame"), options = Find("MenuItems/ItemOptions");
        Assert.Equal(0, start.transform.localPosition.x);
        // MoveMenuItem is gone once each item has locked at its slot, x 0 for Start Game and 6 for
        // Options.
        Assert.Null(start.GetComponent<MoveMenuItem>());
        Assert.Equal(6, options.transform.localPosition.x);
        Assert.Null(options.GetComponent<MoveMenuItem>());
        Assert.True(Update3DButtons.enabledRayCastFlag && Update3DButtons.enabledEscapeFlag);
        // The options item ends with the mat_btn_no material, while Start Game keeps the default
        // material.
        Assert.Same(Get<Update3DButtons>("MAIN CONTROLLER").mat_btn_no, options.GetComponent<Renderer>().sharedMaterial);
        Assert.Equal("defaultMaterial", start.GetComponent<Renderer>().sharedMaterial.name);
        Assert.Equal(12, Find("MenuItems/ItemOptions/InfoPlane").transform.localPosition.x, 3);
        Assert.NotEqual(camera, Find("Main Camera").transform.eulerAngles);
        Assert.NotEqual(logo, Find("Logo").transform.rotation);
        Assert.Equal(0.4f, Find("Stats/StatsTime1").transform.localScale.y, 3);
        Assert.Equal(1f, Find("Stats/StatsTime3").transform.localScale.y, 3);
    }

    [Fact]
    public void M3_StatsTimes_EachUnitAfterTheFirstShownFollowsInTurn()
    {
        // 3600 s is one hour, so "1h0m0s". 86460 s is one day (86400 s) plus 60 s, so "1d0h1m0s".
        // The scene is loaded again so that it reads these values.
        PlayerPrefs.SetInt("Statistics_LastPlayTime", 3600);
        PlayerPrefs.SetInt("Statistics_LongestPlayTime", 86460);
        Load("sceneMenu");
        Run("frames 2");
        foreach (var (path, texts) in new[] { ("Stats/StatsTime1", "1h0m0s"), ("Stats/StatsTime2", "1d0h1m0s") })
        {
            Transform t = Find(path).transform;
            // Each unit is its own child TextMesh, and the children's texts joined together give
            // the full time.
            var parts = Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i)).ToArray();
            Assert.Equal(texts, string.Concat(parts.Select(p => p.GetComponent<TextMesh>().text)));
            // Skip(1).Zip(parts) pairs each part with the one before it, so every unit must lie to
            // the right of its predecessor.
            Assert.All(parts.Skip(1).Zip(parts), p => Assert.True(p.First.localPosition.x > p.Second.localPosition.x));
        }
    }

    [Fact]
    public void M4_SavedOptionsSetTheBarsCheckBoxAndControlPlane()
    {
        // Sound 4 of 8 gives a half bar: scale 0.5, x 2.5 and texture scale 0.5. Music 8 is full,
        // with x 0.
        PlayerPrefs.SetInt("Options_Audio_volumeSound", 4);
        PlayerPrefs.SetInt("Options_Audio_volumeMusic", 8);
        PlayerPrefs.SetInt("Options_Controls_SensivityValue", 2);
        PlayerPrefs.SetInt("Options_Controls_InvertAxisValue", 1);
        PlayerPrefs.SetInt("Options_Controls_ControlTypeValue", 1);
        Load("sceneMenu");
        Run("frames 1");
        Transform sound = Find("OptionsMenu/volumeActive").transform;
        Assert.Equal(new Vector3(0.5f, 1, 1), sound.localScale);
        Assert.Equal(2.5f, sound.localPosition.x);
        Assert.Equal(0.5f, Find("OptionsMenu/volumeActive").GetComponent<Renderer>().sharedMaterial.mainTextureScale.x);
        Assert.Equal(0f, Find("OptionsMenu/volumeActive2").transform.localPosition.x);
        // A sensitivity of 2 gives the bar a scale of 0.25.
        Assert.Equal(0.25f, Find("OptionsMenu/SensivityActive").transform.localScale.x);
        var bars = Get<UpdateTrackBar>("MAIN CONTROLLER");
        // Invert axis 1 shows the checked material, and control type 1 shows the touch material.
        Assert.Same(bars.CheckBoxOnMaterial, Find("OptionsMenu/InvertAxisCheckBox").GetComponent<Renderer>().sharedMaterial);
        Assert.Same(bars.controlTypeTouch, Find("OptionsMenu/ControlTypePlain").GetComponent<Renderer>().sharedMaterial);
    }

    [Fact]
    public void M5_KeyboardTypesClickedKeys_LessThanDeletes()
    {
        var text = Find("Keyboard/Gtext").GetComponent<GUIText>();
        Run("frames 1");
        Assert.Equal("Player", text.text);
        // One key is typed after "Player". The two clicks on the less-than key then delete it and
        // the "r", which leaves "Playe".
        Run("click 60 380", "click 870 640", "click 870 640", "frames 6");
        Assert.Equal("Playe", text.text);
    }
}
