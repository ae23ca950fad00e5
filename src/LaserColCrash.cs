/*
 * Drives the laser crash effect by ramping the _Blend value of every child renderer from 0 to 1.
 * The first time the ramp passes 1, it starts the hologram rotation and this object's animation.
 */
using UnityEngine;

public class LaserColCrash : MonoBehaviour {

	private float col;
	private float cnt;
	private int flag = 0;

	public void Start () 
	{

	}

	public void Update () 
	{
		col = (Mathf.Sin(Time.time*8) + 1)/2;
		
		// The step is per frame, not per second, so the ramp passes 1 after 21 frames.
		cnt+=0.05f;
		
		// flag makes the hologram and animation start run only once.
		if(cnt > 1.0f && flag == 0)
		{
			cnt = 1.0f;
			GameObject.Find("Player/GameOverCenter").AddComponent<RotateGameOverHologram>();
			gameObject.GetComponent<Animation>().Play();
			flag = 1;
		}
		if(cnt > 1.0f) cnt = 1.0f;
		
		for(int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).gameObject.GetComponent<Renderer>().material.SetFloat("_Blend", cnt);
	}
}
