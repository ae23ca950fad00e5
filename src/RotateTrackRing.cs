/*
 * Spins a ring about z at a random whole-number speed from -70 to 69 degrees per second and grows
 * it from zero as it moves away from z = 306.462, reaching full size 150 units away.
 */
using UnityEngine;

public class RotateTrackRing: MonoBehaviour {
	private float speedRot;
	private float AngRotation;

	public RotateTrackRing() {
		speedRot = 0.1f;	
	}

	void Start () {
		speedRot = UnityEngine.Random. Range(-70, 70);
		this.transform.localScale = Vector3.zero;
	}

	void Update () {
		AngRotation += speedRot * Time.deltaTime;
		this.transform.Rotate(new Vector3(0, 0 , speedRot * Time.deltaTime));
		// Lerp clamps the fraction; for example, 75 units away gives half size, 0.0915 in x and y.
		this.transform.localScale = Vector3.Lerp(Vector3.zero, new Vector3(0.183f, 0.183f, 1), (Mathf.Abs(this.transform.position.z - (306.462f))) / 150);
	}
}
