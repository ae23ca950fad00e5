using UnityEngine;

[System.Serializable]
public class MultiplyDistanceForInfoPlane : MonoBehaviour {

	public MultiplyDistanceForInfoPlane (){
		
	}
	
	public void  Start (){
	 	
	}
	
	public void  Update (){
		// Maps the parent's x from 0 to 6 onto 0 to 12, so this plane moves twice as far as its
		// parent, e.g. parent at 3 gives 6.
		float _tempX = Mathf.Lerp(0, 12, transform.parent.localPosition.x/6); 
		Vector3 _tempVector3 = transform.localPosition; 
		float _tempFloat;
		_tempVector3.x = (_tempFloat = _tempX);
		Vector3 _tempVector30;
		transform.localPosition = (_tempVector30 = _tempVector3);
	}
}
