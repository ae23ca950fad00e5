/*
 * Spins the portal at -240 degrees per second about z and its first child at +144 relative to it,
 * a net -96 for the child.
 */
using UnityEngine;

public class RotatePortal : MonoBehaviour {

	private Transform secondPortal; //дочерний портал

	void Start () {
		secondPortal = transform.GetChild(0);
	}
	
	void Update () {
		transform.Rotate(new Vector3(0, 0, -240 * Time.deltaTime));
		secondPortal.Rotate(new Vector3(0, 0, 144 * Time.deltaTime));
	}
}
