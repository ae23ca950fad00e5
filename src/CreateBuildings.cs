/*
 * Drives scenery from the shared distance, which is compared as StaticVariables.distance*5. When
 * the next turn point comes within 1050 of those units, a random turn piece is spawned. The track
 * rotation is then scheduled 5200 units later, and the next turn point moves 10000 units ahead.
 * Between turns, and only while the track is not rotating, one random building is spawned every 80
 * distance units. Buildings alternate between the right and left sides. The building's height and
 * tilt depend on whether reflections are enabled.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CreateBuildings : MonoBehaviour
{
    public float timerRT;
    public Material mat;
    public Material mat2;
    private Transform sbCamPiv;
    private Transform buildingsPivot;
    private int switcher;
    private float length;
    private float radius;
    public int flag;
    private float ang;
    private int offset;
    private float x;
    private float y;
    private int xpos;
    private int ypos;
    private float x1;
    private float x2;
    private float y1;
    private float y2;
    private float d;
    private float x3;
    private float y3;
    private float angle;
    private float oldDist;
    private GameMaterials GameMatComp;
    public GameObject b90;
    public GameObject b90r;
    public GameObject b45;
    public GameObject b45r;
    public GameObject BuildingsAll;
    private int trackAngleZ;
    private int distRT;
    private int flagDistRT;
    public GameObject track;
    public int distBeforeRT;

    public virtual void Start()
    {
        length = 0;
        radius = 0;
        sbCamPiv = GameObject.Find("3DSBCamPivot").transform;
        switcher = 1;
        xpos = 0;
        ypos = 0;
        flag = 0;
        flagDistRT = 1;
        var goMain = GameObject.Find("MAIN_CONTROLLER");
        GameMatComp = (GameMaterials) goMain.GetComponent("GameMaterials");
        buildingsPivot = GameObject.Find("BuildingsPivot").transform;
        // With this start value, the first turn spawns once 30000 - distance*5 < 1050, that is,
        // once distance passes 5790.
        distBeforeRT = 30000;
    }

    public virtual void Update()
    {
        if (!StaticVariables.startEff && !StaticVariables.paused && !StaticVariables.paused)
        {
            // flag is set to 1 here and this class never sets it back to 0, so the class spawns
            // this turn block once unless other code resets the public field.
            if (((distBeforeRT - StaticVariables.distance*5) < 1050) && flag == 0)
            {
                flag = 1;
                GameObject gameObj = null;
                // The integer Random.Range excludes its maximum, so rnd is 1 to 4, and each value
                // selects one angle and prefab pair.
                var rnd = UnityEngine.Random.Range(1, 5);
                if (rnd == 1)
                {
                    trackAngleZ = 90;
                    gameObj = b90;
                }
                if (rnd == 2)
                {
                    trackAngleZ = -90;
                    gameObj = b90r;
                }
                if (rnd == 3)
                {
                    trackAngleZ = 45;
                    gameObj = b45;
                }
                if (rnd == 4)
                {
                    trackAngleZ = -45;
                    gameObj = b45r;
                }
                var g = Instantiate(gameObj, new Vector3(0, 0, 0), Quaternion.identity);
                g.transform.parent = sbCamPiv;
                // Odd choices keep normal scale, and even choices are flipped on x.
                if ((rnd == 1) || (rnd == 3))
                    g.transform.localScale = new Vector3(1, 1, 1);
                if ((rnd == 2) || (rnd == 4))
                    g.transform.localScale = new Vector3(-1, 1, 1);
                if (StaticVariables.enabledReflections == 0)
                {
                    // Without reflections the scene is mirrored on y, after the x scale is set.
                    var scale = -1;
                    var localScale = g.transform.localScale;
                    localScale.y = scale;
                    g.transform.localScale = localScale;
                }
                // Example: at distance*5 = 29000, the rotation fires past 34200 and the next turn
                // point becomes 39000.
                distRT = (int) (StaticVariables.distance*5 + 5200);
                StaticVariables.trackInRotation = true;
                flagDistRT = 0;
                distBeforeRT = (int) (StaticVariables.distance*5 + 10000);
            }
            // flagDistRT is cleared only when a turn spawns and is set back here, so RotateTrack
            // runs once per spawned turn.
            if ((flagDistRT == 0) && (StaticVariables.distance*5 > distRT))
            {
                flagDistRT = 1;
                RotateTrack(trackAngleZ);
            }
            // The building timer is measured in unscaled distance, while the 850 margin before a
            // turn uses the scaled value.
            if ((!StaticVariables.trackInRotation) && ((distBeforeRT - StaticVariables.distance*5) > 850) && (StaticVariables.distance > timerRT))
            {
                timerRT = StaticVariables.distance + 80;
                // Toggling switcher alternates sides: 1 gives an x offset of 200 to 699, and 0
                // gives -700 to -201, because the integer maximum is excluded.
                switcher = 1 - switcher;
                if (switcher == 1) offset = UnityEngine.Random.Range(200, 700);
                if (switcher == 0) offset = UnityEngine.Random.Range(-700, -200);
                xpos = 0;
                ypos = 1150;
                // Picks one of BuildingsAll's children at indices 0 to 14, so that object needs at
                // least 15 children.
                var rndBuilding = UnityEngine.Random.Range(0, 15);
                GameObject goB = null;
                if (StaticVariables.enabledReflections == 0)
                {
                    // Without reflections, the building sits at y -945 and is tilted 270 degrees
                    // on x. The reflection branch below uses +945 and 90 degrees.
                    goB = Instantiate(BuildingsAll.transform.GetChild(rndBuilding).gameObject,
                        new Vector3(xpos + offset, -945, ypos), Quaternion.identity);
                    var angX = 270;
                    var euler = goB.transform.eulerAngles;
                    euler.x = angX;
                    goB.transform.eulerAngles = euler;
                    goB.transform.parent = buildingsPivot;
                    // Parenting keeps the world transform, so the local scale is reset afterward
                    // so the building takes the pivot's scale.
                    goB.transform.localScale = Vector3.one;
                }
                if (StaticVariables.enabledReflections == 1)
                {
                    goB = Instantiate(BuildingsAll.transform.GetChild(rndBuilding).gameObject,
                        new Vector3(xpos + offset, 945, ypos), Quaternion.identity);
                    var angX = 90;
                    var euler = goB.transform.eulerAngles;
                    euler.x = angX;
                    goB.transform.eulerAngles = euler;
                    goB.transform.parent = buildingsPivot;
                    goB.transform.localScale = Vector3.one;
                }
            }
        }
    }

    public virtual void PositionObject(GameObject go, int boneNumber)
    {
        // Parents the object to the scene object named "Bone" plus the number, then places it
        // 10000 units out on local z, tilted 90 degrees.
        go.transform.parent = GameObject.Find("Bone" + boneNumber).transform;
        go.transform.localPosition = new Vector3(0, 0, 10000);
        go.transform.localEulerAngles = new Vector3(90, 0, 0);
    }

    public virtual void RotateTrack(int ang)
    {
        // Stores the angle in the shared StaticVariables.trackAngle and then adds a
        // RotateTrackFirst component to the track; each call adds another one.
        StaticVariables.trackAngle = ang;
        track.AddComponent<RotateTrackFirst>();
    }

    public virtual void Main()
    {
    }
}
