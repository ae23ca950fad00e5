/*
 * Steps a horizontal sprite strip once: the texture shows 1/frames of its width, starting at
 * offset 0.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable] public class AnimateTexture : MonoBehaviour{


public float interval=1.0f;
public float frames=4.0f;

private float oldTime;

private float offset;

private int framesCounter=1;


public virtual void Start () {

GetComponent<Renderer>().material.mainTextureScale=new Vector2(1/frames, 1);
GetComponent<Renderer>().material.mainTextureOffset=new Vector2(0, 0);
// The first step waits until 5 s after level load; with frames 4 the offsets go 0, 0.25, 0.5,
// 0.75, and the counter cap of 4 stops it there.
oldTime=5;


}


public virtual void Update () {


if(UnityEngine.Time.timeSinceLevelLoad>=oldTime)
	{
	if(framesCounter<4)
		{
		offset+=1/frames;
		GetComponent<Renderer>().material.mainTextureScale=new Vector2(1/frames, 1);
		GetComponent<Renderer>().material.mainTextureOffset=new Vector2(offset, 0);
		oldTime=UnityEngine.Time.timeSinceLevelLoad+interval;
		framesCounter++;
		}

	}


}

public virtual void Main () {}
}
