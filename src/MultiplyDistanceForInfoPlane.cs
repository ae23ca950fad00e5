/*
 * Keeps local x at twice the parent's local x, limited to 0 to 12 because Mathf.Lerp clamps t; a
 * parent at x 3 gives 6.
 */
using UnityEngine;

[System.Serializable]
public class MultiplyDistanceForInfoPlane : MonoBehaviour {

	public MultiplyDistanceForInfoPlane (){
		
	}
	
	public void  Start (){
	 	
	}
	
	public void  Update (){
		Vector3 localPosition = transform.localPosition; 
		localPosition.x = Mathf.Lerp(0, 12, transform.parent.localPosition.x/6);
		transform.localPosition = localPosition;
	}
}
