// Stand-in for the game's two Unity scenes (not the real scene files): each builder assembles in
// code the objects the scripts look up, attaches the scripts as the scene would and fills their
// public fields with blank placeholders named after the field.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Register hands EngineHost the two builders. Each builder creates objects through Obj, Quad and
/// Prefab, and attaches scripts through Add so their empty public fields get placeholders. It then
/// overwrites the fields that the scene wires to particular objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Spacing of the bone chain: Bone1 sits this far along the track's local z, and each later
    /// bone sits this far back along its parent's local x with no rotation of its own. So Bone17
    /// lies 16 × 23.57 = 377.12 from Bone1, on a straight line.
    /// </summary>
    public const float BoneStep = 23.57f;

    public static void Register()
    {
        // These names must match the scene strings Program passes to LoadScene, where sceneMenu is
        // the default when no argument names a scene.
        EngineHost.RegisterScene("sceneMenu", BuildMenu);
        EngineHost.RegisterScene("sceneMain", BuildMain);
    }

    // ---- helpers --------------------------------------------------------------------------------

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        // The parent is set before the local values, so the position, rotation and scale below are
        // taken in the parent's space.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        // Rotation and scale are reset so that a new child follows its parent exactly until the
        // caller changes them.
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }

    // A quad with a mesh and a renderer whose material is named after the object.
    static GameObject Quad(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = Obj(name, parent, x, y, z);
        // Each quad gets a mesh of its own rather than one shared instance.
        go.AddComponent<MeshFilter>().sharedMesh = QuadMesh();
        // Each quad gets a new material named after its object, so find shows where a material
        // belongs, and a color or offset set on one quad never reaches another.
        go.AddComponent<MeshRenderer>().sharedMaterial = new Material(name);
        return go;
    }

    static Mesh QuadMesh()
    {
        // The corners sit at ±0.5 in the local xy plane, with uv running from 0 to 1 across them:
        // the same layout as the stub's Mesh.Primitive quad.
        return new Mesh
        {
            name = "Quad",
            vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) },
            uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) },
        };
    }

    /// <summary>
    /// The quad is first built as a scene object and then handed to EngineHost.MakePrefab; callers
    /// keep the result of that call.
    /// </summary>
    static GameObject Prefab(string name) { return EngineHost.MakePrefab(Quad(name)); }

    static Animation Anim(GameObject go, params string[] clips)
    {
        var anim = go.AddComponent<Animation>();
        // Each clip is registered under its own name, so Play("Take 001") or Play("idle") finds
        // it, and a plain Play() starts the first clip listed.
        foreach (string clip in clips) anim.AddClip(new AnimationClip { name = clip }, clip);
        return anim;
    }

    static AudioSource Sound(string name, GameObject parent, bool loop = false)
    {
        // The source sits on its own child named after the sound, so find lists it as a child of
        // the parent.
        var src = Obj(name, parent).AddComponent<AudioSource>();
        // The clip shares the object's name, so the sound message shows the name twice, as in
        // "sound CrashSound (CrashSound)".
        src.clip = new AudioClip { name = name };
        src.loop = loop;
        return src;
    }

    /// <summary>
    /// A 1×1 texture serves only as a named placeholder.
    /// </summary>
    static Texture Tex(string name) { return new Texture2D(1, 1) { name = name }; }

    // Adds the script, then gives every public field the scene would fill and that is still empty
    // a blank placeholder named after the field.
    static T Add<T>(GameObject go) where T : Component { return Fill(go.AddComponent<T>()); }

    /// <summary>
    /// Reads the public instance fields of the component's runtime type, so fields a script
    /// inherits from a public base class are filled too.
    /// </summary>
    static T Fill<T>(T c) where T : Component
    {
        GameObject go = c.gameObject;
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A field that already holds a value is left alone, except a Unity object that tests
            // false, which is refilled like null. Value-type fields box to a non-null object and
            // so are always skipped. A null string matches no case below and stays null.
            if (f.GetValue(c) is object v && !(v is UnityEngine.Object o && !o)) continue;
            Type t = f.FieldType;
            // Types are compared exactly, so a field declared as Texture2D, Transform or any type
            // not listed keeps its null. A GUIStyle gets backgrounds named after the field and the
            // field plus ".active". An AudioSource or GUIText gets a new child of the script's
            // object, and a GameObject gets a fresh prefab quad.
            if (t == typeof(Texture)) f.SetValue(c, Tex(f.Name));
            else if (t == typeof(Material)) f.SetValue(c, new Material(f.Name));
            else if (t == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            else if (t == typeof(GUIStyle))
                f.SetValue(c, new GUIStyle { name = f.Name, normal = { background = Tex(f.Name) }, active = { background = Tex(f.Name + ".active") } });
            else if (t == typeof(AudioSource)) f.SetValue(c, Sound(f.Name, go));
            else if (t == typeof(GUIText)) f.SetValue(c, Obj(f.Name, go).AddComponent<GUIText>());
            else if (t == typeof(GameObject)) f.SetValue(c, Prefab(f.Name));
        }
        return c;
    }

    // ---- sceneMenu ------------------------------------------------------------------------------

    static void BuildMenu()
    {
        // Tagged MainCamera and given an enabled Camera, so Camera.main returns this object's
        // camera.
        GameObject cam = Obj("Main Camera", null, 0, 1, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        Add<RotateCamera>(cam);

        // Menu items slide along local x inside a holder placed at world x 10.
        GameObject items = Obj("MenuItems", null, 10, 0, 0);
        // ItemStartGame sits at local x 6 in the holder, which is world x 16, with show set and a
        // speed of -6 on x.
        GameObject start = Quad("ItemStartGame", items, 6, 2, 0);
        var slideIn = Add<MoveMenuItem>(start);
        slideIn.show = true;
        slideIn.speedV3 = new Vector3(-6, 0, 0);
        // ItemOptions sits at local x 0, which is world x 10, with show cleared, pressed set and a
        // speed of +6 on x.
        GameObject options = Quad("ItemOptions", items, 0, 1, 0);
        var slideOut = Add<MoveMenuItem>(options);
        slideOut.show = false;
        slideOut.pressed = true;
        slideOut.speedV3 = new Vector3(6, 0, 0);
        Add<ChangeMaterial>(options);
        // InfoPlane is a child of ItemOptions, so it moves with it.
        Add<MultiplyDistanceForInfoPlane>(Quad("InfoPlane", options));

        // Statistics: time values and items that grow with their height.
        GameObject stats = Obj("Stats", null, -10, 0, 0);
        // The time prefab has five TextMesh children. Number starts as "0", and the others show
        // the lower-case first letter of their name: "d", "h", "m" and "s".
        GameObject dhms = EngineHost.MakePrefab(Obj("dhmstext3d"));
        foreach (string part in new[] { "Number", "Days", "Hours", "Minutes", "Seconds" })
            Obj(part, dhms).AddComponent<TextMesh>().text = part == "Number" ? "0" : part.Substring(0, 1).ToLower();
        // Three time lines with ids 1 to 3 sit at heights 0.2, 0.4 and 0.6 under Stats, and all
        // share the one time prefab.
        for (int id = 1; id <= 3; id++)
        {
            GameObject line = Quad("StatsTime" + id, stats, 0, id * 0.2f, 0);
            var time = Add<CreateTimeValue>(line);
            time.id = id;
            time.dhmstext3d = dhms;
            Add<UpdateStatsItems>(line);
        }
        Add<CRotate>(Quad("Logo", null, 0, 3, 5));

        // Options shown as 3D bars, a check box and the control-type plane.
        GameObject opts = Obj("OptionsMenu", null, 20, 0, 0);
        // This name has a space, while sceneMain's controller is MAIN_CONTROLLER, so a lookup by
        // either name finds only one scene's controller.
        GameObject main = Obj("MAIN CONTROLLER");
        var bars = Add<UpdateTrackBar>(main);
        // Add has already filled these GameObject fields with placeholder prefabs. These lines
        // replace them with quads in the scene, stacked from y 2 down to y -3 under OptionsMenu at
        // world x 20.
        bars.volumeActive = Quad("volumeActive", opts, 0, 2, 0);
        bars.volumeActive2 = Quad("volumeActive2", opts, 0, 1, 0);
        bars.SensivityActive = Quad("SensivityActive", opts, 0, 0, 0);
        bars.InvertAxisCheckBox = Quad("InvertAxisCheckBox", opts, 0, -1, 0);
        bars.ControlTypePlain = Quad("ControlTypePlain", opts, 0, -2, 0);
        bars.controlTypeInfoPlane = Quad("controlTypeInfoPlane", opts, 0, -3, 0);
        Add<Update3DButtons>(main);
        Add<UpdateButtons>(main);
        Add<UpdateSiteLogo>(main);
        Add<StaticVariablesMenu>(main);

        Add<GUIKeyboard1>(Obj("Keyboard"));
    }

    // ---- sceneMain ------------------------------------------------------------------------------

    static void BuildMain()
    {
        // Track at the origin turned 180 on y; Bone1 to Bone17, each the first child of the one
        // before. Local x runs toward the player, local y across the lanes, local z up.
        GameObject track = Obj("Track");
        // The 180° turn on y reverses the direction of the track's local x and z in world space.
        track.transform.localEulerAngles = new Vector3(0, 180, 0);
        // Bone1 starts BoneStep along the track's local z, and its rotation gives the bone axes
        // named above.
        GameObject bone = Obj("Bone1", track, 0, 0, BoneStep);
        bone.transform.localEulerAngles = new Vector3(-90, -90, 0);
        // Shell's state command follows this tag. It steps from each bone to its first child only
        // while that child carries the tag.
        bone.tag = "Bone";
        for (int i = 2; i <= 17; i++)
        {
            // Each new bone is created as the first child of the bone before, and nothing else is
            // parented to a bone here, which keeps that first-child walk intact.
            bone = Obj("Bone" + i, bone, -BoneStep, 0, 0);
            bone.tag = "Bone";
        }
        // Ground and borders are children of the track, so they take its 180° turn.
        Add<ScrollGridTexture>(Quad("MGround", track));
        Add<ScrollBordersTexture>(Quad("MBorders", track));
        // This second object named MGround has no scroll script and sits under TrackPart at world
        // z 400.
        Quad("MGround", Obj("TrackPart", null, 0, 0, 400));

        // The player and what the crash scripts switch on.
        GameObject player = Obj("Player", null, 0, 0.8f, 0);
        GameObject flying = Quad("Flying", player);
        // This pivot, 1.5 up and 4 behind the player, becomes UpdateMainCamera's target and
        // StartEffect's mainCamPivot.
        GameObject camPivot = Obj("CameraPivot", player, 0, 1.5f, -4);
        // Each crash model hangs under its own pivot and carries a one-clip Animation named "Take
        // 001".
        Anim(Quad("FlyingCrash", Obj("FlyingCrashPivot", player)), "Take 001");
        GameObject laserCrash = Quad("FlyingLaserCrash", Obj("FlyingLaserCrashPivot", player));
        Anim(laserCrash, "Take 001");
        Quad("Shard1", laserCrash);
        Quad("Shard2", laserCrash);
        Anim(Quad("FlyingLaserContact", Obj("FlyingLaserContactPivot", player)), "Take 001");
        GameObject gameOverCenter = Obj("GameOverCenter", player);
        gameOverCenter.transform.localEulerAngles = new Vector3(0, 359, 0);
        // The hologram starts switched off. Shell's find and collide only reach active objects, so
        // they fail on it until something turns it on.
        Quad("GameOverHologram", gameOverCenter).SetActive(false);
        // The player stands at y 0.8, so this local y of -0.79 puts the shadow at world y 0.01.
        GameObject shadow = Quad("Shadow", player, 0, -0.79f, 0);
        Add<OffsetAlphaTex>(shadow);
        Add<UpdatePlayerShadowProj>(shadow);
        Add<DebugCollider>(player);
        var physics = Add<CheeckCollisions>(player);
        // Add has already put a placeholder prefab in animCrash. This line replaces it with a
        // child quad of the player, which gets the Take 001 clip next.
        physics.animCrash = Quad("animCrash", player);
        Anim(physics.animCrash, "Take 001");

        // Cameras, sounds and the score text.
        GameObject cam = Obj("Main Camera", null, 0, 3, -8);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<FlareLayer>().enabled = false;
        // Add returns the script, so its target is set in the same statement.
        Add<UpdateMainCamera>(cam).target = camPivot.transform;
        // The reflection camera has no MainCamera tag, so Camera.main never returns it.
        GameObject refCam = Obj("ReflectionCamera", null, 0, -3, -8);
        refCam.AddComponent<Camera>();
        refCam.AddComponent<FlareLayer>().enabled = false;
        GameObject music = Obj("Music");
        // The score text hangs under a pivot 2 up and 5 ahead of the camera, so it moves with the
        // camera.
        GameObject text = Quad("GameText", Obj("TXTDistance", Obj("TXTDistancePivot", cam, 0, 2, 5)));
        // With characterSize 0.1, the stub's Renderer.bounds makes the text 0.1 wide per
        // character, so "12345" measures 0.5 before scaling.
        text.AddComponent<TextMesh>().characterSize = 0.1f;
        Add<PositionScorePlaneInfo>(Quad("ScorePlaneInfo", text));

        GameObject sky = Obj("3DSBCamPivot");
        // The sky quad sits 900 ahead of its pivot.
        Add<OffsetBGTexture>(Quad("Sky", sky, 0, 0, 900));
        Add<MoveAgainstSkyPivot>(Obj("3DSBCamera", sky));
        Obj("BuildingsPivot");
        GameObject startBuildings = Obj("StartBuildings");
        GameObject startBlock = Quad("StartBuilding", startBuildings, 8, 0, 40);
        Add<MoveStartObjects>(startBlock);
        Add<UpdateCityColors>(startBlock);
        // Three holograms, 3 apart on x, stand around a centre 4 up and 30 ahead. StartEffect is
        // given their parent below.
        GameObject holos = Obj("StartHolograms", null, 0, 4, 30);
        Quad("HoloLeft", holos, -3, 0, 0);
        Quad("HoloCenter", holos);
        Quad("HoloRight", holos, 3, 0, 0);
        Obj("GameMenuTextureBackground").AddComponent<GUITexture>();
        // Add returns the script, and its object then gets the GUITexture.
        Add<ControlHammerIcon>(Obj("HammerIcon")).gameObject.AddComponent<GUITexture>();
        // The decal and the cracked block are both parked 10 below the origin.
        Quad("Decal", null, 0, -10, 0);
        Anim(Quad("CrackedBlockAnim", null, 0, -10, 0), "idle");
        Add<UpdateSprite>(Quad("Flare", null, 0, 30, 600));
        Add<CreateBuildingRow>(Obj("BuildingRow", null, 60, 0, 0));
        GameObject decor = Quad("DecorBlock");
        // The cube is a quad in the scene, not a prefab. It replaces the placeholder prefab that
        // Add put in that field.
        Add<CreateBlocks>(Obj("Blocks")).cube = decor;
        GameObject test = Obj("TEST", null, 0, 10, 50);
        var tst = Add<TEST>(test);
        // poly replaces the placeholder prefab that Add made. textObj is a Transform, which Fill
        // left null, so it is set only here.
        tst.poly = Prefab("poly");
        tst.textObj = Obj("TextRoot", test).transform;

        // Prefabs the controller spawns from.
        GameObject polygon = Prefab("Polygon");
        // The milestone label stands beside the track facing it, so its text runs along z.
        GameObject cong = EngineHost.MakePrefab(Obj("holoCongPrefab"));
        GameObject pivot = Obj("Pivot", cong);
        pivot.transform.localEulerAngles = new Vector3(0, 90, 0);
        GameObject label = Obj("Label", pivot);
        // The MeshRenderer gives the label a Renderer whose stub bounds follow the TextMesh's text
        // length.
        label.AddComponent<TextMesh>();
        label.AddComponent<MeshRenderer>();
        Add<HCPointsPlanePos>(Quad("HCPointsPlane", label));
        // The controller's UpdateBonus sets each root's rotation every frame, so the spin turns a part.
        GameObject ring = Prefab("RingPrefab");
        // RotateTrackRing sits on a child quad, not on the prefab root.
        Add<RotateTrackRing>(Quad("Ring", ring));
        GameObject portal = Prefab("Portal");
        GameObject portalRing = Quad("PortalRing", portal);
        // AnimateTexturePortal and RotatePortal both go on PortalRing, and PortalRingSecond is its
        // child, so it turns with it.
        Add<AnimateTexturePortal>(portalRing);
        Quad("PortalInner", Quad("PortalCore", portal));
        Quad("PortalRingSecond", portalRing);
        Add<RotatePortal>(portalRing);
        GameObject blackHole = Prefab("blackHole");
        Add<BlackHoleBlockCollisions>(blackHole);
        // Arguments alternate child name and laser type. The horizontal stand gets StandLeft and
        // StandRight as plain parts, then BeamH of type 1 as child 2.
        GameObject laserH = LaserStand("LaserStandHPrefab", "StandLeft", 0, "StandRight", 0, "BeamH", 1);
        // The vertical stand gets a plain Cap, then BeamV of type 2. The combined stand gets BeamH
        // of type 1, then BeamV of type 2.
        GameObject laserV = LaserStand("LaserStandVPrefab", "Cap", 0, "BeamV", 2);
        GameObject laserHV = LaserStand("LaserStandHVPrefab", "BeamH", 1, "BeamV", 2);
        GameObject buildingsAll = EngineHost.MakePrefab(Obj("BuildingsAll"));
        // Fifteen buildings, Building0 to Building14, are each stretched to 40 by 40 by 200 and
        // carry both building scripts.
        for (int i = 0; i < 15; i++)
        {
            GameObject b = Quad("Building" + i, buildingsAll);
            b.transform.localScale = new Vector3(40, 40, 200);
            Add<UpdateBuilding>(b);
            Add<UpdateCityColors>(b);
        }
        GameObject decalCracked = Prefab("decalCrackedAnim");
        Anim(decalCracked, "crash");
        Quad("Piece1", decalCracked);
        Quad("Piece2", decalCracked);
        GameObject blockCracked = Prefab("blockCracked");
        Anim(blockCracked, "idle");

        // The controller, its materials and the scripts the scene holds. PrepareGame comes last:
        // its Awake looks up everything above.
        GameObject mc = Obj("MAIN_CONTROLLER");
        // GameMaterials is added without Add, so the fields set below are in place before Fill
        // runs at the end. Fill then gives placeholders only to the fields still empty.
        var mats = mc.AddComponent<GameMaterials>();
        mats.b90 = Prefab("b90"); mats.b90r = Prefab("b90r"); mats.b45 = Prefab("b45"); mats.b45r = Prefab("b45r");
        mats.decalCrackedAnim = decalCracked;
        mats.blockCracked = blockCracked;
        mats.poly = polygon;
        // The one-shot sounds are children of the main camera. CoinSound's object is named
        // PickedCoin.
        mats.AntibonusSound = Sound("AntiBonusSound", cam);
        mats.BlockCrashSound = Sound("BlockCrashSound", cam);
        mats.BonusSound = Sound("BonusSound", cam);
        mats.CrashSound = Sound("CrashSound", cam);
        mats.LaserSound = Sound("LaserSound", cam);
        mats.SwooshSound = Sound("SwooshSound", cam);
        mats.WarpSound = Sound("WarpSound", cam);
        mats.ShieldSound = Sound("ShieldSound", cam);
        mats.CoinSound = Sound("PickedCoin", cam);
        // AudioSRC is made as a camera child but is stored in no field here.
        Sound("AudioSRC", cam);
        // The four music sources loop under Music, so the stub's AudioSource reports them as
        // playing until they are stopped.
        mats.MainMusic = Sound("MainMusic", music, true);
        mats.AntibonusMusic = Sound("AntibonusMusic", music, true);
        mats.PortalMusic = Sound("PortalMusic", music, true);
        mats.GameOverMusic = Sound("GameOverMusic", music, true);
        Fill(mats);

        // gc gets the same prefab objects built above, which other scripts also hold; no copies
        // are made.
        var gc = Add<GameController>(mc);
        gc.Polygon = polygon;
        gc.holoCongPrefab = cong;
        gc.RingPrefab = ring;
        gc.Portal = portal;
        gc.blackHole = blackHole;
        gc.LaserStandHPrefab = laserH;
        gc.LaserStandVPrefab = laserV;
        gc.LaserStandHVPrefab = laserHV;
        var cb = Add<CreateBuildings>(mc);
        // CreateBuildings shares the four building prefabs that GameMaterials holds, not copies of
        // them.
        cb.b90 = mats.b90; cb.b90r = mats.b90r; cb.b45 = mats.b45; cb.b45r = mats.b45r;
        cb.BuildingsAll = buildingsAll;
        cb.track = track;
        Add<StaticVariables>(mc);
        var pc = Add<PlayerControl>(mc);
        pc.player = player;
        pc.flying = flying;
        Add<Info>(mc);
        Add<LastSteps>(mc);
        Add<UpdateIngameMenu>(mc);
        Add<UpdateGameOverMenu>(mc);
        Add<B_Hammer>(mc);
        Add<AdCounter>(mc);
        var se = Add<StartEffect>(mc);
        se.mainCam = cam.transform;
        se.refCam = refCam.transform;
        se.mainCamPivot = camPivot.transform;
        // A start pivot 20 up and 10 back is created here for StartEffect alone.
        se.mainCamStartPivot = Obj("CamStartPivot", null, 0, 20, -10).transform;
        se.Poly = polygon;
        se.StartHolograms = holos;
        // The control-type plane sits 3 ahead of the camera and gets a BoxCollider after its
        // script.
        Add<UpdateControlTypePlane>(Quad("ControlTypePlane", cam, 0, 0, 3)).gameObject.AddComponent<BoxCollider>();
        Add<PrepareGame>(mc);

        // The ads live on their own object, kept across scene loads.
        GameObject ads = Obj("Ads");
        // The ad controller's adsmob field points at the ad script added to the same object.
        Add<AdsController>(ads).adsmob = ads.AddComponent<GoogleMobileAdsDemoScript>();
    }

    // A laser stand: children in the order UpdateLaserStand indexes them, beams carrying
    // LaserCollisions of their type (0 for a part that is not a beam).
    static GameObject LaserStand(string name, params object[] parts)
    {
        // The stand root is itself a prefab quad carrying UpdateLaserStand, and each part becomes
        // its child.
        GameObject stand = Prefab(name);
        Add<UpdateLaserStand>(stand);
        // parts holds names and types in pairs, so the loop steps by two, and children appear in
        // argument order: the first pair becomes child 0.
        for (int i = 0; i < parts.Length; i += 2)
        {
            GameObject part = Quad((string)parts[i], stand);
            // The type must be a boxed int, or the cast throws InvalidCastException. A type of 0
            // leaves the part without LaserCollisions.
            if ((int)parts[i + 1] != 0) Add<LaserCollisions>(part).laserType = (int)parts[i + 1];
        }
        return stand;
    }
}
