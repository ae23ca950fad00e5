/*
 * Loops a 2×2 texture atlas every 0.2 s by showing a half-by-half window and moving its offset.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable] public class AnimateTexturePortal : MonoBehaviour{


private float interval=0.2f;
private float frames=4.0f;

private float oldTime;

private Vector2 vecOffset;

private int framesCounter;



public virtual void Start () {

vecOffset=new Vector2(0.5f, 0.5f);
GetComponent<Renderer>().material.mainTextureScale=new Vector2(0.5f, 0.5f);
GetComponent<Renderer>().material.mainTextureOffset=vecOffset;
oldTime=0.2f;


}


public virtual void Update () {


if(UnityEngine.Time.timeSinceLevelLoad>=oldTime)
	{
	
		framesCounter++;
		
		// The counter cycles 1 to 4 and resets to 0, visiting offsets (0,0.5), (0.5,0.5), (0,0),
		// (0.5,0); the start offset (0.5,0.5) matches frame 2.
		if(framesCounter==1) vecOffset=new Vector2(0, 0.5f);
		if(framesCounter==2) vecOffset=new Vector2(0.5f , 0.5f);
		if(framesCounter==3) vecOffset=new Vector2(0 , 0);
		if(framesCounter==4) {vecOffset=new Vector2(0.5f ,0 ); framesCounter=0;}
		
		
		GetComponent<Renderer>().material.mainTextureOffset=vecOffset;
		oldTime=UnityEngine.Time.timeSinceLevelLoad+interval;

	}


}

public virtual void Main () {}
}
