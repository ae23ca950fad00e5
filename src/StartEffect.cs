/*
 * Plays the opening sequence while StaticVariables.startEff is set. Start captures the camera
 * pose, shows a half-transparent background and spawns eight holograms on Bone2 in two mirrored
 * rows of four. Update works from the time since level load: it flies the camera to a start pivot
 * and fades the background over 3 seconds, and it adds AnimateStartHolograms at 7.3 seconds. From
 * 7.5 seconds it flies on to the main pivot, turns on the lens flares and ramps up the speed, and
 * at 9 seconds it clears startEff, which ends the sequence.
 */
using UnityEngine;

public class StartEffect : MonoBehaviour {
	
	public Transform mainCam;
	public Transform refCam;
	private Vector3 vec3CamPos = Vector3.zero;
	private Quaternion vec3CamRot = Quaternion.identity;

	private GameObject fillTex;

	public Transform mainCamPivot;
	public Transform mainCamStartPivot;

	public float timerControl = 0;

	public GameObject Poly;
	public Material mat;
	private Vector3 Vec3 = new Vector3(20f, 27.5f, +7f);
	private float sTime = 3.5f;
	private float sSTime = 5f;
	private int flag = 1;
	public GameObject StartHolograms;
	private int flagStartHolograms = 1;

	void Start () {
		Vec3 = new Vector3(20f, 27.5f, +7f);
		sTime = 3.5f;
		sSTime = 5f;
		flag = 1;
		flagStartHolograms = 1;

		vec3CamPos = mainCam.transform.position;
		vec3CamRot = mainCam.rotation;
		fillTex = GameObject.Find ("GameMenuTextureBackground");
		fillTex.GetComponent<GUITexture>().enabled = true;
		{ Color newColor = fillTex.GetComponent<GUITexture>().color;
		newColor.a = 0.5f;
		fillTex.GetComponent<GUITexture>().color = newColor;}
		flag = 1;


		// Hologram i gets start times of 2.9 + i and 4.65 + i seconds, so the four in a row are
		// one second apart; the second row repeats this at y -27.5 with the rotation flipped.
		for (int i = 0; i < 4; i++) {
			var go1 = CreateHologram();
			go1.AddComponent<UpdateHologram>();
			(go1.GetComponent("UpdateHologram") as UpdateHologram).stopPosition = 42;
			(go1.GetComponent("UpdateHologram") as UpdateHologram).startTime = sTime + i - 0.6f; 
			(go1.GetComponent("UpdateHologram") as UpdateHologram).sStartTime = sSTime + i - 0.35f; 

			(go1.GetComponent("UpdateHologram") as UpdateHologram).Vec3 = new Vector3(20f, 27.5f, +7f);
			(go1.GetComponent("UpdateHologram") as UpdateHologram).Vec3rot = new Vector3(90, 0, 0);

		}

		for (int i = 0; i < 4; i++) {
			var go1 = CreateHologram();
			go1.AddComponent<UpdateHologram>();
			(go1.GetComponent("UpdateHologram") as UpdateHologram).stopPosition = 42;
			(go1.GetComponent("UpdateHologram") as UpdateHologram).startTime = sTime + i - 0.6f; 
			(go1.GetComponent("UpdateHologram") as UpdateHologram).sStartTime = sSTime + i - 0.35f; 

			(go1.GetComponent("UpdateHologram") as UpdateHologram).Vec3 = new Vector3(20f, -27.5f, +7f);
			(go1.GetComponent("UpdateHologram") as UpdateHologram).Vec3rot = new Vector3(-90, 0, 180);
		}

	}

	void Update () {

		bool running = true;
		if (StaticVariables.startEff && !StaticVariables.paused) {
			if (Time.timeSinceLevelLoad <= 3) {

				mainCam.transform.position = Vector3.Lerp (vec3CamPos, mainCamStartPivot.transform.position, Time.timeSinceLevelLoad / 3);
				// The start rotation is the unnormalized quaternion (1,0,0,1), a 90-degree turn
				// about x once Quaternion.Lerp normalizes the result; this turn ends at 2.5
				// seconds, before the 3-second move does.
				mainCam.rotation = Quaternion.Lerp (new Quaternion(1, 0, 0, 1), vec3CamRot, Time.timeSinceLevelLoad / 2.5f);

				float newAlpha = Mathf.Lerp(0.5f, 0, Time.timeSinceLevelLoad / 3);
				Color newColor = fillTex.GetComponent<GUITexture>().color;
				newColor.a = newAlpha;
				fillTex.GetComponent<GUITexture>().color = newColor;
			}

			if (Time.timeSinceLevelLoad > 7.3f && flagStartHolograms != 0) {
				StartHolograms.AddComponent<AnimateStartHolograms>();
				flagStartHolograms = 0;
			}

			if (Time.timeSinceLevelLoad > 7.5f) {
				// This Lerp reaches mainCamPivot at 9 seconds, when the sequence stops.
				mainCam.transform.position = Vector3.Lerp (mainCamStartPivot.transform.position, mainCamPivot.transform.position, (Time.timeSinceLevelLoad - 7.5f) / 1.5f);
				if (flag != 0) {
					var flareS1 = Camera.main.GetComponent("FlareLayer") as Behaviour;
					flareS1.enabled = true;

					if (StaticVariables.enabledReflections == 1) { 
						var flareS2 = GameObject.Find("ReflectionCamera").GetComponent("FlareLayer") as Behaviour;
						flareS2.enabled = true;
					}

					flag = 0;
				}

				// Speed rises by 3 each frame, not each second, so from 0 it reaches exactly 60
				// after 20 frames.
				if(StaticVariables.speed < 60) StaticVariables.speed += 3;

			}
			
			if (Time.timeSinceLevelLoad > 9 && StaticVariables.startEff == running) {
				StaticVariables.startEff = false;

			}
		}
	}

	public void AnimateTimerHologram () {}

	public GameObject CreateHologram () {
		var go = Instantiate (Poly, new Vector3(0f, 0f, 0f), Quaternion.identity);
		go.transform.localScale = new Vector3(14f,14f,14f);
		go.GetComponent<Renderer>().material = mat;
		go.AddComponent<AnimateTexture>();
				go.transform.parent = GameObject.Find("Bone2").transform;
				go.transform.localPosition = new Vector3(20f, 27.5f, +7f);
				return go;
	}

	public void MoveForward (GameObject go, float speed) {
		// Vec3 is one field of this component, so every call, for any object, moves the same
		// offset. When it passes the x of the parent's first child, the object moves onto that
		// child and Vec3.x becomes the overshoot as a negative value: a child at 10 and Vec3.x at
		// 9 give -1.
		Vec3 = Vec3 - new Vector3(speed, 0f, 0f);
		if (Vec3.x < go.transform.parent.GetChild(0).localPosition.x) {
			Vec3.x = - Mathf.Abs(go.transform.parent.GetChild(0).localPosition.x - Vec3.x);
			go.transform.parent = go.transform.parent.GetChild(0);
		}
		go.transform.localPosition = new Vector3(0, 0, 0) + Vec3;
	}

}
