/*
 * Bends the track one bone at a time, starting at Bone15 and climbing the parent chain, turning
 * each bone about z toward a target taken from StaticVariables.trackAngle. When it reaches bone 1
 * it hands over to RotateTrackSecond and removes itself.
 */
using UnityEngine;

public class RotateTrackFirst : MonoBehaviour {

	private int angleSBCameraZ;
	private float cntrAngZ;
	private float angleZ; //угол отклонения
	private Transform lastBone;
	private Transform tran;
	private int bone;
	private float factor;

	private Quaternion rotation = Quaternion.identity;

	void Start () {
		angleZ = StaticVariables.trackAngle;
		factor = 4f;
		lastBone = GameObject.Find("Bone15").transform;
		tran = lastBone;
		bone = 15;
	}

	void Update () {
		if (!StaticVariables.gameOver && !StaticVariables.paused) {
			// Progress grows by speed/30 per second, so at speed 60 each bone takes about half a
			// second.
			cntrAngZ += StaticVariables.speed * Time.deltaTime / 30;
			// With trackAngle 30 and factor 4, each bone turns 30/15*4*0.5 = 4 degrees; the factor
			// drops to 2 from bone 10, to 1 from bone 5, and to 0 at bone 1.
			rotation.eulerAngles = new Vector3(0,0,angleZ / 15 * factor * 0.5f); //задаем угол отклонения

		// A bone is finished only after a full step (progress at least 1) has clamped its Lerp
		// onto the target; the next bone then starts from this frame's increment.
		if (tran.localRotation == rotation && cntrAngZ >= 1) { 
				bone--;
				cntrAngZ = StaticVariables.speed * Time.deltaTime / 30;
				tran = tran.parent;
		}
			if (bone < 16) factor = 4;
			if (bone < 11) factor = 2;
			if (bone < 6) factor = 1;
			if (bone == 1) factor = 0;
			tran.localRotation = Quaternion.Lerp (Quaternion.Euler (0,0,0), rotation, cntrAngZ);
			GameObject.Find("Track/Bone1").transform.localEulerAngles = new Vector3(-90, -90, 0); //задаем по координатам
			tran.root.localEulerAngles = new Vector3(0, 180, 0);
		
			if (bone == 1) {
				gameObject.gameObject.AddComponent<RotateTrackSecond>(); //доворот
				Destroy(this);
			}
		}
	}
}
