/*
 * Fades this object's material alpha from 1 toward zero while drifting it upward. Once the alpha
 * goes negative, it puts local y back to 0 and removes only this component, leaving the object in
 * place.
 */
using UnityEngine;

public class HideScoresBar : MonoBehaviour {

	private float barColor;
	private float oldPosY;

	public void Start () 
	{
		barColor = 1.0f;
		oldPosY = 0.0f;		
		Vector3 localPos = transform.localPosition;
		localPos.y = 0.0f;
		transform.localPosition = localPos;
	}
	
	public void Update () 
	{
		// Alpha drops by 1.5 per second, so it goes below zero after about 0.67 s.
		barColor -= 1.5f*Time.deltaTime;
		Color barCol = GetComponent<Renderer>().material.color;
		barCol.a = barColor;
		GetComponent<Renderer>().material.color = barCol;
		transform.Translate(0, 0.05f*Time.deltaTime, 0, Space.Self); 		
		if(barColor < 0.0f) 
		{
			Vector3 endPos = transform.localPosition;
			endPos.y = oldPosY;
			transform.localPosition = endPos;
			Destroy(this);
		}
	}
}
