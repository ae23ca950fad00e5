/*
 * Moves a hologram through a chain of parent transforms each frame, picking a speed from its world
 * z and the level time, hopping under the parent's first child when it passes it, and destroying
 * itself beyond z 300.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class UpdateHologram : MonoBehaviour
{
    public float startTime;
    public float sStartTime;
    public float stopPosition;
    public Vector3 Vec3;
    public Vector3 Vec3rot;
    /// <summary>
    /// Kept across frames when no condition in Update matches, so it stays 0 until startTime has
    /// passed.
    /// </summary>
    private float moveSpeed;
    public UpdateHologram()
    {
        this.Vec3 = new Vector3(20, 27.5f, 7);
        this.Vec3rot = new Vector3(0, 0, 0);
    }

    public virtual void Start()
    {
        this.moveSpeed = 0;
    }

    public virtual void Update()
    {
        if (!StaticVariables.paused)
        {
            // Later checks override earlier ones, so 180 after sStartTime wins over 6 or 48.
            if (!(this.transform.position.z >= this.stopPosition) && !(Time.timeSinceLevelLoad <= this.startTime))
                this.moveSpeed = 48;
            if (!(this.transform.position.z <= this.stopPosition))
                this.moveSpeed = 6;
            if (!(Time.timeSinceLevelLoad <= this.sStartTime))
                this.moveSpeed = 180;
            // Scaled by frame time; for example, 48 over a 0.02 s frame moves 0.96 local units.
            this.MoveForward(this.gameObject, this.moveSpeed * Time.deltaTime);
            if (!(this.transform.position.z <= 300))
                GameObject.Destroy(this.gameObject);
        }
    }

    public virtual void MoveForward(GameObject go, float speed)
    {
        this.Vec3 -= new Vector3(speed, 0, 0);
        if (!(this.Vec3.x >= go.transform.parent.GetChild(0).localPosition.x))
        {
            // For example, if the child's x is 10 and Vec3.x drops to 8, the new local x relative
            // to that child is -2.
            this.Vec3.x = -Mathf.Abs(go.transform.parent.GetChild(0).localPosition.x - this.Vec3.x);
            go.transform.parent = go.transform.parent.GetChild(0);
        }

        go.transform.localPosition = new Vector3(0, 0, 0) + this.Vec3;
        go.transform.localEulerAngles = this.Vec3rot;
    }

    public virtual void MoveBackward(GameObject go, float speed)
    {
        this.Vec3 += new Vector3(speed, 0, 0);
        if (!(this.Vec3.x <= 0))
        {
            // Adds the parent's local x to carry the offset into the grandparent's space before
            // re-parenting.
            this.Vec3.x = go.transform.parent.localPosition.x + this.Vec3.x;
            go.transform.parent = this.transform.parent.parent;
        }

        go.transform.localPosition = new Vector3(0, 0, 0) + this.Vec3;
    }

    public virtual void Main()
    {
    }
}
