/*
 * In Start it looks up Update3DButtons on MAIN CONTROLLER, and it switches this renderer to that
 * component's mat_btn_no once the object passes world x 15.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMaterial : MonoBehaviour {
	
	public Material mat;
	
	public void  Start (){
		Update3DButtons u3db = (Update3DButtons)GameObject.Find ("MAIN CONTROLLER").GetComponent("Update3DButtons");
		mat = u3db.mat_btn_no;
	}
	
	public void  Update (){
		if(transform.position.x > 15 ){
			GetComponent<Renderer>().material = mat; 
		}
	}

}
