/*
 * Draws a green rectangle from the object's position each frame, 1.3 units ahead on z, 0.7 units
 * wide, from y -0.75 to -0.3. ExecuteInEditMode makes Update run in the editor too. Lines drawn
 * with Debug.DrawLine and no duration last one frame, so redrawing every Update keeps the outline
 * visible.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[Serializable]
public class DebugCollider : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        var halfWidth = 0.35f;
        var top = -0.3f;
        var bottom = -0.75f;
        Debug.DrawLine(
            transform.position + new Vector3(-halfWidth, bottom, 1.3f),
            transform.position + new Vector3(halfWidth, bottom, 1.3f),
            Color.green);
        Debug.DrawLine(
            transform.position + new Vector3(-halfWidth, top, 1.3f),
            transform.position + new Vector3(halfWidth, top, 1.3f),
            Color.green);
        Debug.DrawLine(
            transform.position + new Vector3(halfWidth, bottom, 1.3f),
            transform.position + new Vector3(halfWidth, top, 1.3f),
            Color.green);
        Debug.DrawLine(
            transform.position + new Vector3(-halfWidth, bottom, 1.3f),
            transform.position + new Vector3(-halfWidth, top, 1.3f),
            Color.green);
    }

    public virtual void Main()
    {
    }
}
