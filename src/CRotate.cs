/*
 * Spins the object about its Y axis by speed degrees each frame, so the rate follows the frame
 * rate.
 */
using UnityEngine;

[System.Serializable]
public class CRotate : MonoBehaviour {
	
	public float speed;
	
	public CRotate (){
		speed = 0.01f;
	}
	
	public void  Start (){
	 	
	}
	
	public void  Update (){
		transform.Rotate(new Vector3(0, speed, 0));
	}
}
