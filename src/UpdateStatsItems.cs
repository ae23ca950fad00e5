/*
 * Squashes this object's height by its world Y position.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable] public class UpdateStatsItems : MonoBehaviour {

private float startAng;
private float endAng;
private float startScale;
private float endScale;


public virtual void Start () {
startAng=transform.eulerAngles.x;
endAng=startAng+180;
startScale = transform.localScale.y;
endScale=0;

}

public virtual void Update () {
// Scale grows linearly from 0 at y ≤ 0 to the starting height at y ≥ 0.5; y = 0.25 gives half.
Vector3 scale = transform.localScale; scale.y=Mathf.Lerp(endScale, startScale, transform.position.y*2); transform.localScale = scale;

}



public virtual void Main () {}
}
