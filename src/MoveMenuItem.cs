using UnityEngine;

[System.Serializable]
public class MoveMenuItem : MonoBehaviour {

	public Vector3 speedV3; 
	public bool  show;
	public Material defaultMaterial;
	public bool  pressed;
	private float timer;
	private string goTag; 
	
	public MoveMenuItem (){
	} 
	
	public void  Start (){ 
		// A pressed item waits 0.2 seconds before moving.
		if(pressed) timer = Time.timeSinceLevelLoad + 0.2f;
		// Menu raycasts and escape handling stay off while an item is animating and are turned
		// back on when it settles.
		Update3DButtons.enabledRayCastFlag = false;
		Update3DButtons.enabledEscapeFlag = false;
	}
	 
	public void  Update (){
		bool _tempBool = true;
		if(!(Time.timeSinceLevelLoad <= timer)) this.MoveObject(gameObject, speedV3);
		
		if(show == _tempBool){ 
			// Sliding in ends at x = 0; the position is snapped and the component removes itself.
			if(transform.localPosition.x < 0){ 
				GetComponent<Renderer>().material = defaultMaterial;
				int _tempInt;
				Vector3 _tempVector3 = gameObject.transform.localPosition;
				float _tempFloat;
				_tempVector3.x = (_tempFloat = (_tempInt = 0));
				Vector3 _tempVector30;
				gameObject.transform.localPosition = (_tempVector30 = _tempVector3);
				Update3DButtons.enabledRayCastFlag = true;
				Update3DButtons.enabledEscapeFlag = true;
				Destroy (this);
			}
		} 
		
		if(!show){
			// Sliding out ends at x = 6; only the pressed item turns input back on, so the other
			// items leaving do not turn it on early.
			if(transform.localPosition.x > 6){ 
				GetComponent<Renderer>().material = defaultMaterial;
				int _tempInt0;
				Vector3 _tempVector31 = gameObject.transform.localPosition;
				float _tempFloat0;
				_tempVector31.x = (_tempFloat0 = (_tempInt0 = 6));
				Vector3 _tempVector32;
				gameObject.transform.localPosition = (_tempVector32 = _tempVector31);
				if(pressed == true){
					Update3DButtons.enabledRayCastFlag = true;
					Update3DButtons.enabledEscapeFlag = true;
				}
				Destroy (this);
			}
		}
	}
	
	public  virtual void  MoveObject ( GameObject go ,   Vector3 speed  ){
		// Movement is scaled by frame time, so speedV3 is in units per second.
		Vector3 mpf = speed*Time.deltaTime;
		transform.localPosition = (transform.localPosition + mpf);
	}
}
