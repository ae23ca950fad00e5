/*
 * Undoes the bend left by RotateTrackFirst, again walking from Bone15 up the parent chain and
 * easing each bone from its bent angle back to zero, while turning the sky pivot about y by
 * trackAngle in total. At bone 1 it sets the sky's final angle, clears trackInRotation, restarts
 * building spawning in CreateBuildings with a new random distance, and removes itself.
 */
using UnityEngine;

public class RotateTrackSecond : MonoBehaviour {

	private float angleSBCameraZ;
	private float cntrAngZ;
	private float angleZ; //угол отклонения
	private Transform lastBone;
	private Transform tran;
	private int bone;
	private float factor;
	private GameObject sky;

	private Quaternion rotation = Quaternion.identity;
	private GameObject mainCont;	
	private int oldSkyAngle;

	void Start () {
		angleZ = StaticVariables.trackAngle;
		factor = 4f;
		lastBone = GameObject.Find("Bone15").transform;
		tran = lastBone;
		bone = 15;
		sky = GameObject.Find("3DSBCamPivot");
		mainCont = GameObject.Find("MAIN_CONTROLLER");
		// The starting sky angle is truncated to whole degrees, and both the running and the final
		// sky angles are measured from it.
		oldSkyAngle = (int)sky.transform.rotation.eulerAngles.y;
	}

	void Update () {
		if (!StaticVariables.gameOver && !StaticVariables.paused) {
		cntrAngZ += StaticVariables.speed * Time.deltaTime / 30;
			if (tran.localRotation == Quaternion.Euler(0, 0, 0) && cntrAngZ >= 1) {
			tran.localRotation = Quaternion.Euler(0, 0, 0);
			bone--;
			cntrAngZ = StaticVariables.speed * Time.deltaTime / 30;
			tran = tran.parent;
		}
		// The factor is set before the target is computed, so each bone starts from the same bent
		// angle that RotateTrackFirst left on it.
		if (bone < 16) factor = 4;	
		if (bone < 11) factor = 2;	
		if (bone < 6) factor = 1;	
		if (bone == 1) factor = 0;
		rotation.eulerAngles = new Vector3(0,0, angleZ / 15 * factor * 0.5f); // Плавность перехода
		tran.localRotation = Quaternion.Lerp(rotation, Quaternion.Euler(0, 0, 0), cntrAngZ); //Лерп
		GameObject.Find("Bone1").transform.localEulerAngles = new Vector3(-90,-90,0); //Поворот в обратную сторону
		tran.root.localEulerAngles = new Vector3(0, 180, 0); //Восстановление поворота их начального положения

		// At speed 60 the sky turns trackAngle/7 degrees per second, and the 14 bone steps take
		// about 7 seconds, so the sky turns about trackAngle in all.
		angleSBCameraZ += angleZ / 14 / 60 * 2 * Time.deltaTime * StaticVariables.speed; //разворот неба
		Quaternion skyRotation = sky.transform.rotation;
		Vector3 skyAngles = skyRotation.eulerAngles;
		skyAngles.y = oldSkyAngle - angleSBCameraZ;
		skyRotation.eulerAngles = skyAngles;
		sky.transform.rotation = skyRotation;

		if (bone == 1) {
			StaticVariables.trackInRotation = false;
			Quaternion finalSkyRotation = sky.transform.rotation;
			Vector3 finalSkyAngles = finalSkyRotation.eulerAngles;
			// Setting the final angle outright removes whatever the frame-by-frame sum missed.
			finalSkyAngles.y = oldSkyAngle - angleZ; //недокручивание, чтоб ровно было
			finalSkyRotation.eulerAngles = finalSkyAngles;
			sky.transform.rotation = finalSkyRotation;

			var createBuildings = mainCont.GetComponent("CreateBuildings") as CreateBuildings;
			createBuildings.flag = 0;	//Если переход закончен - включаем появление зданий
			// Random.Range with int arguments returns 30000 up to 149999.
			createBuildings.distBeforeRT = UnityEngine.Random. Range(30000, 150000);
			Destroy(this);
				}
			}
		}
	}
