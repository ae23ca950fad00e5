/*
 * Keeps this object's local x just right of the score text. It uses the widest text width seen so
 * far plus 0.14, so the position never moves back left when the text gets shorter.
 */
using UnityEngine;

public class PositionScorePlaneInfo : MonoBehaviour {

	private TextMesh tm;
	private GameObject go;
	private float posX;

	public void Start () 
	{
		tm = GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText").GetComponent<TextMesh>();
		go = GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText");
	}

	public void Update () 
	{
		if(go.GetComponent<Renderer>().bounds.size.x + 0.14f > posX)
			posX = go.GetComponent<Renderer>().bounds.size.x + 0.14f; 

		Vector3 localPos = transform.localPosition;
		localPos.x = posX;
		transform.localPosition = localPos;
	}
}
