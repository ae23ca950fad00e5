/*
 * Shows its first child, then shrinks its local y angle by a factor of 1.02 each frame and raises
 * game over once the angle drops under 15 degrees.
 */
using UnityEngine;

public class RotateGameOverHologram : MonoBehaviour {
	
	void Start () {
		this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
	}
	
	void Update () {
		Vector3 angles = transform.localEulerAngles;
		angles.y /= 1.020f;
		transform.localEulerAngles = angles;
		if (transform.localEulerAngles.y < 15) {
			StaticVariables.gameOver = true;
		}
	}
	
}
