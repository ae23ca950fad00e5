/*
 * Slides a menu item along local x by speedV3 per second, and while it moves it turns off
 * Update3DButtons raycasting and escape handling. A showing item stops once x falls below 0 and a
 * hiding item once x passes 6. Either way the item snaps to that edge, restores defaultMaterial
 * and removes this component. Showing re-enables the flags; hiding re-enables them only when
 * pressed is set.
 */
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
		// Pressed items start moving 0.2 seconds after Start; others move at once.
		if(pressed) timer = Time.timeSinceLevelLoad + 0.2f;
		Update3DButtons.enabledRayCastFlag = false;
		Update3DButtons.enabledEscapeFlag = false;
	}
	 
	public void  Update (){
		if(!(Time.timeSinceLevelLoad <= timer)) this.MoveObject(gameObject, speedV3);
		
		if(show){ 
			if(transform.localPosition.x < 0){ 
				GetComponent<Renderer>().material = defaultMaterial;
				Vector3 localPosition = gameObject.transform.localPosition;
				localPosition.x = 0;
				gameObject.transform.localPosition = localPosition;
				Update3DButtons.enabledRayCastFlag = true;
				Update3DButtons.enabledEscapeFlag = true;
				Destroy (this);
			}
		} 
		
		if(!show){
			if(transform.localPosition.x > 6){ 
				GetComponent<Renderer>().material = defaultMaterial;
				Vector3 localPosition = gameObject.transform.localPosition;
				localPosition.x = 6;
				gameObject.transform.localPosition = localPosition;
				if(pressed == true){
					Update3DButtons.enabledRayCastFlag = true;
					Update3DButtons.enabledEscapeFlag = true;
				}
				Destroy (this);
			}
		}
	}
	
	public  virtual void  MoveObject ( GameObject go ,   Vector3 speed  ){
		Vector3 mpf = speed*Time.deltaTime;
		transform.localPosition = (transform.localPosition + mpf);
	}
}
