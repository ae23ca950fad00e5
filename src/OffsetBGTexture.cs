/*
 * Scrolls _MainTex vertically by scrollSpeed per second of game time; at the default 0.5 it moves
 * one full texture repeat every 2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class OffsetBGTexture : MonoBehaviour {
	
	public float scrollSpeed;
	
	public OffsetBGTexture (){
		scrollSpeed = 0.5f;
	}
	
	public void  Start (){
	}
	
	public void  Update (){
		float offset = Time.time * scrollSpeed;
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, offset));
	}
}
