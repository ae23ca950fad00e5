/*
 * Ties the vertical offset of the material's _AlphaTex to world y: y 0 gives -0.5 and y 8.48 gives
 * 0.5.
 */
using UnityEngine;

[System.Serializable]
public class OffsetAlphaTex : MonoBehaviour {
	
	public OffsetAlphaTex (){
	}
	
	public void  Start (){
	}
	
	public void  Update (){
		GetComponent<Renderer>().material.SetTextureOffset("_AlphaTex", new Vector2(0, (transform.position.y/8.48f)-0.5f));
	}
}
