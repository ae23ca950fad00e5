/*
 * Records the bonus's starting z in Start and holds its scale at a uniform 2 every frame.
 */
using UnityEngine;

public class ScaleBonus : MonoBehaviour{

	float bonusPosZ;

	void Start () {
		bonusPosZ = transform.position.z;
	}
	
	void Update () {
		float x = (Mathf.Abs(transform.position.z - bonusPosZ)) * 2;
		if (x > 1) x = 1;
		transform.localScale = new Vector3(2,2,2);
	}
}
