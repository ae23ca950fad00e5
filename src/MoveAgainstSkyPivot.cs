/*
 * Drifts this object against the 3DSBCamPivot's facing by a fixed step each unpaused frame.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MoveAgainstSkyPivot : MonoBehaviour
{
    public float speedBuildings;

    public Color colorStart;

    public Color colorEnd;

    public Vector3 vec;

    public float vec2;

    public MoveAgainstSkyPivot()
    {
        this.colorStart = Color.black;
        this.colorEnd = Color.blue;
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        this.speedBuildings = (StaticVariables.speed / 10);
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // The step is the pivot's forward scaled by −0.002 per frame, not per second. Translate
        // reads it in this object's local axes, so forward (0,0,1) moves it −0.002 along its own
        // Z.
        this.vec = new Vector3(-GameObject.Find("3DSBCamPivot").transform.forward.x * (0.002f), -GameObject.Find("3DSBCamPivot").transform.forward.y * (0.002f), -GameObject.Find("3DSBCamPivot").transform.forward.z * (0.002f));
        this.vec2 = Vector3.Angle(new Vector3(0, 0, 0), this.vec);
        if (!StaticVariables.paused)
        {
            this.transform.Translate(this.vec);
        }
    }
}
