/*
 * Sways this object's rotation slowly, with pitch around -10 degrees and yaw around 0, each by up
 * to 2 degrees on its own sine wave. When enabledMenuReflections is 1, the camera taken in Start
 * gets the mirrored pitch, the same yaw and a 180-degree roll.
 */
using UnityEngine;

[System.Serializable]
public class RotateCamera : MonoBehaviour {
	
	private GameObject refCam;
	private Vector3 vec3Camrot; 
	
	public RotateCamera (){
	}
	
	public void  Start (){
		refCam = StaticVariablesMenu.menuRefCam;
	}
	
	public void  Update (){
		transform.eulerAngles = new Vector3(Mathf.Sin(Time.time/4)*2-10,Mathf.Sin(Time.time/3)*2,0);
		if(StaticVariablesMenu.enabledMenuReflections == 1) refCam.transform.localEulerAngles = new Vector3(-(Mathf.Sin(Time.time/4)*2)+10,Mathf.Sin(Time.time/3)*2,180);
	} 
}
