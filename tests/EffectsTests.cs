/*
 * Starts a run, adds a wave barrier, a slide barrier, a portal, a ring and a hologram, and notes
 * where their moving parts start. It then plays 30 frames under a tilt and checks that each scene
 * effect ran: track and sky textures scrolled, barrier parts moved but stayed in range, portal and
 * ring pieces turned, the hologram advanced in z, the cameras and flare were placed, and the
 * decor, glyph text and hammer icon were laid out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
    [Fact]
    public void G15_SceneEffects_RunOnTheAssembledScene()
    {
        StartRun();
        Controller.CreateDynamicWaveBarrier(2, 3);
        Transform wave = Newest().transform.GetChild(7);
        Controller.CreateDynamicSlideBarrier(2, 4);
        Transform slide = Newest().transform.GetChild(3);
        Controller.CreatePortal();
        Transform portal = Newest().transform;
        Controller.CreateRing();
        Transform ring = Newest().transform;
        Controller.CreateHologram(Controller.holoMatGoodluck, 0, 56, Time.timeSinceLevelLoad + 3);
        // The newest hologram is read as the last child of Bone2.
        Transform hologram = Find("Bone2").transform.GetChild(Find("Bone2").transform.childCount - 1);
        Vector3 sky = Find("3DSBCamPivot/3DSBCamera").transform.position, holo = hologram.position;
        float waveZ = wave.localPosition.z, slideY = slide.localPosition.y;
        Run("set StaticVariables.SensivityValue 4", "tilt 0.5", "frames 30");

        Assert.NotEqual(0, Find("Track/MGround").GetComponent<Renderer>().sharedMaterial.mainTextureOffset.y);
        Assert.NotEqual(0, Find("Track/MBorders").GetComponent<Renderer>().sharedMaterial.mainTextureOffset.x);
        Assert.NotEqual(0, Find("3DSBCamPivot/Sky").GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex").y);
        // Compared to 3 decimal places: 35/255 is about 0.137.
        Assert.Equal(35 / 255f, Find("StartBuildings/StartBuilding").GetComponent<Renderer>().sharedMaterial.GetColor("_Color").r, 3);
        Assert.NotEqual(waveZ, wave.localPosition.z);
        Assert.InRange(wave.localPosition.z, 0.5f, 2.5f);
        Assert.NotEqual(slideY, slide.localPosition.y);
        Assert.InRange(slide.localPosition.y, -3.5f, -0.5f);
        Assert.Equal(new Vector3(0, 270, 90), portal.localEulerAngles);
        Assert.NotEqual(0, portal.GetChild(0).localEulerAngles.z);
        Assert.NotEqual(0, portal.GetChild(0).GetChild(0).localEulerAngles.z);
        Assert.NotEqual(new Vector2(0.5f, 0.5f), portal.GetChild(0).GetComponent<Renderer>().sharedMaterial.mainTextureOffset);
        Assert.InRange(ring.GetChild(0).localScale.x, 0.01f, 0.183f);
        Assert.NotEqual(0, ring.GetChild(0).localEulerAngles.z);
        Assert.True(hologram.position.z > holo.z);
        Transform cam = Find("Main Camera").transform;
        Assert.InRange(cam.position.x, 1.5f, 3.5f);
        // The reflection camera sits mirrored in y = 0: a main camera at y 2 needs it at y -2.
        Assert.Equal(-cam.position.y, Find("ReflectionCamera").transform.position.y, 3);
        Transform flare = Find("Flare").transform;
        // An angle below 1 degree means the flare's forward points at the camera.
        Assert.True(Vector3.Angle(flare.forward, cam.position - flare.position) < 1);
        Assert.NotEqual(sky, Find("3DSBCamPivot/3DSBCamera").transform.position);
        Assert.Equal(20, Find("BuildingRow").GetComponent<CreateBuildingRow>().building.length);
        Assert.Equal(6, All<Transform>().Count(t => t.name == "DecorBlock(Clone)" && t.gameObject.activeSelf));
        Assert.False(Find("DecorBlock"));
        Transform glyphs = Find("TEST/TextRoot").transform;
        Assert.Equal(41, glyphs.childCount);
        Assert.Equal(new Vector2(0, -0.125f), glyphs.GetChild(0).GetComponent<MeshFilter>().sharedMesh.uv[0]);
        Assert.Equal(new Vector2(-640, 120), Find("HammerIcon").GetComponent<ControlHammerIcon>().offset);
    }
}
