/*
 * Runs a portal warp that ends 20 seconds after Start. While the portal object exists, Update
 * squeezes the player, sky, buildings and track along x as the portal nears z -1.875. Once it is
 * gone, a one-time setup switches game state, track materials and holograms, and the scales grow
 * back. After the 20 seconds the scales dip and recover once more, state, materials and music are
 * restored, and the component removes itself.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Warp : MonoBehaviour
{
	private float timer;
	public GameObject portal;
	private Vector2 camPosV2;
	private GameObject flying;
	private GameObject sky;
	private GameObject startBuildings;
	private GameObject helperScaler;
	private Transform buildingsPivot;
	private GameObject track;
	private GameObject mainCont;
	/// <summary>
	/// Cursor for walking the track's bone chain through child 0; it must point at Track before
	/// each walk.
	/// </summary>
	private Transform bone;
	/// <summary>
	/// Last frame time at which the portal still existed; the grow-back after the portal is gone is
	/// timed from it.
	/// </summary>
	private float timer2;
	/// <summary>
	/// One-shot guards: flagOnce for the portal-gone setup, flagOnce2 for the end-of-warp restore.
	/// </summary>
	private int flagOnce;
	private int flagOnce2;
	private Transform currentTransform;
	private GameObject trackGroundObj;
	private GameObject trackBordersObj;
	private Material trackGroundOrigMat;
	private Material trackBordersOrigMat;
	private GameMaterials GameMatComp;
	private GameObject warpSnd;
	public virtual void Start()
	{
		flagOnce = 0;
		flagOnce2 = 0;
		timer = Time.time + 20;
		flying = GameObject.Find("Player/Flying");
		bone = GameObject.Find("Track").transform;
		track = bone.gameObject;
		sky = GameObject.Find("3DSBCamPivot");
		startBuildings = GameObject.Find("StartBuildings");
		currentTransform = bone;
		buildingsPivot = GameObject.Find("BuildingsPivot").transform;
		helperScaler = new GameObject("Helper Scaler");
		helperScaler.transform.position = Vector3.zero;
		sky.transform.parent = helperScaler.transform;
		mainCont = GameObject.Find("MAIN_CONTROLLER");
		trackGroundObj = GameObject.Find("Track/MGround");
		trackBordersObj = GameObject.Find("Track/MBorders");
		// Read before any swap, so the restore at the end gets the originals.
		trackGroundOrigMat = trackGroundObj.GetComponent<Renderer>().material;
		trackBordersOrigMat = trackBordersObj.GetComponent<Renderer>().material;
		var obj = GameObject.Find("MAIN_CONTROLLER");
		GameMatComp = (GameMaterials)obj.GetComponent("GameMaterials");
		warpSnd = GameObject.Find("WarpSound");
		warpSnd.GetComponent<AudioSource>().Play();
		GameMaterials gameMaterials = (GameMaterials)GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials");
		gameMaterials.MainMusic.Pause();
		gameMaterials.AntibonusMusic.Stop();
		gameMaterials.PortalMusic.Play();
	}

	public virtual void Update()
	{
		if (Time.time < timer)
		{
			if (!portal)
			{
				// Runs on the first frame after the portal is gone, or on the first frame at all
				// if no portal was assigned.
				if (flagOnce == 0)
				{
					flagOnce = 1;
					StaticVariables.portalActive = true;
					// Removes the controller's AB_Accelerate and AB_ReverseControl components,
					// then resets the control vector, speed and city colour to warp values.
					Destroy(mainCont.GetComponent("AB_Accelerate"));
					Destroy(mainCont.GetComponent("AB_ReverseControl"));
					PlayerControl.vectorControlCB = 1;
					StaticVariables.ABRCIsNow = false;
					StaticVariables.speed = 60;
					StaticVariables.cityCurrentColor = StaticVariables.cityColorFirst;
					trackGroundObj.GetComponent<Renderer>().material = GameMatComp.trackGround;
					trackBordersObj.GetComponent<Renderer>().material = GameMatComp.trackBorders;
					int i = 1;
					// Walks 15 levels down via child 0, removing every child not tagged Bone;
					// Destroy is deferred to the frame's end, so the index loop skips no siblings.
					for (; i < 16; i++)
					{
						bone = bone.GetChild(0);
						int j = 0;
						for (; j < bone.childCount; j++)
						{
							if (!bone.GetChild(j).gameObject.CompareTag("Bone"))
							{
								Destroy(bone.GetChild(j).gameObject);
							}
						}
					}
					// A missing key reads as 0, so the first portal stores 1.
					int portalHoleNum = PlayerPrefs.GetInt("Statistics_Portals");
					portalHoleNum++;
					PlayerPrefs.SetInt("Statistics_Portals", portalHoleNum);
					// Resets the cursor moved by the walk above, so the end-of-warp walk starts
					// again from Track.
					bone = track.transform;
					// The first pair gets start time 0 and a second time 3 seconds ahead; the
					// second pair's times are 3 and 6 seconds ahead.
					CreateHologram(GameMatComp.holoMatRejoice, 0, 56, Time.timeSinceLevelLoad + 3);
					CreateHologram(GameMatComp.holoMatNotForLong, Time.timeSinceLevelLoad + 3, 56, Time.timeSinceLevelLoad + 6);
				}
				// Timed from timer2, scales rise from 0 to 1: the player in 0.25 s, the sky, pivot
				// and buildings in 0.2 s, and the track in about 0.17 s; Lerp then clamps them at
				// 1.
				flying.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, (Time.time - timer2) * 4);
				float helperScaleX = Mathf.Lerp(0, 1, (Time.time - timer2) * 5);
				var helperScale = helperScaler.transform.localScale;
				helperScale.x = helperScaleX;
				helperScaler.transform.localScale = helperScale;
				float pivotScaleX = Mathf.Lerp(0, 1, (Time.time - timer2) * 5);
				var pivotScale = buildingsPivot.transform.localScale;
				pivotScale.x = pivotScaleX;
				buildingsPivot.transform.localScale = pivotScale;
				float trackScaleX = Mathf.Lerp(0, 1, (Time.time - timer2) * 6);
				var trackScale = track.transform.localScale;
				trackScale.x = trackScaleX;
				track.transform.localScale = trackScale;
				if (startBuildings)
				{
					float buildingsScaleX = Mathf.Lerp(0, 1, (Time.time - timer2) * 5);
					var buildingsScale = startBuildings.transform.localScale;
					buildingsScale.x = buildingsScaleX;
					startBuildings.transform.localScale = buildingsScale;
				}
			}
			else
			{
				// y is the portal's distance from z -1.875 divided by 3.175: 1 at z 1.3, 0.5 at
				// -0.2875, and 0 at -1.875, where the emission is fully grey and the scales reach
				// 0.
				float y = Mathf.Abs(portal.transform.position.z + 1.875f) / 3.175f;
				portal.transform.GetChild(1).GetComponent<Renderer>().material.SetColor("_Emission", Color32.Lerp(new Color32(127, 127, 127, 255), new Color32(0, 0, 0, 255), y));
				portal.transform.GetChild(1).GetChild(0).GetComponent<Renderer>().material.SetColor("_Emission", Color32.Lerp(new Color32(127, 127, 127, 255), new Color32(0, 0, 0, 255), y));
				flying.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, y);
				float helperScaleX = Mathf.Lerp(0, 1, y);
				var helperScale = helperScaler.transform.localScale;
				helperScale.x = helperScaleX;
				helperScaler.transform.localScale = helperScale;
				float pivotScaleX = Mathf.Lerp(0, 1, y);
				var pivotScale = buildingsPivot.transform.localScale;
				pivotScale.x = pivotScaleX;
				buildingsPivot.transform.localScale = pivotScale;
				float trackScaleX = Mathf.Lerp(0, 1, y);
				var trackScale = track.transform.localScale;
				trackScale.x = trackScaleX;
				track.transform.localScale = trackScale;
				if (startBuildings)
				{
					float buildingsScaleX = Mathf.Lerp(0, 1, y);
					var buildingsScale = startBuildings.transform.localScale;
					buildingsScale.x = buildingsScaleX;
					startBuildings.transform.localScale = buildingsScale;
				}
				timer2 = Time.time;
				if (portal.transform.position.z < -1.875f)
				{
					Destroy(portal);
				}
			}
		}
		if (Time.time > timer)
		{
			StaticVariables.portalActive = false;
			// The factor |t - timer - 0.2| * 5 is 1 at timer, 0 at timer + 0.2 and 1 again at
			// timer + 0.4, so each scale shrinks to nothing and regrows within 0.4 s.
			flying.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, Mathf.Abs(Time.time - timer - 0.2f) * 5);
			float helperScaleX = Mathf.Lerp(0, 1, Mathf.Abs(Time.time - timer - 0.2f) * 5);
			var helperScale = helperScaler.transform.localScale;
			helperScale.x = helperScaleX;
			helperScaler.transform.localScale = helperScale;
			float pivotScaleX = Mathf.Lerp(0, 1, Mathf.Abs(Time.time - timer - 0.2f) * 5);
			var pivotScale = buildingsPivot.transform.localScale;
			pivotScale.x = pivotScaleX;
			buildingsPivot.transform.localScale = pivotScale;
			float trackScaleX = Mathf.Lerp(0, 1, Mathf.Abs(Time.time - timer - 0.2f) * 5);
			var trackScale = track.transform.localScale;
			trackScale.x = trackScaleX;
			track.transform.localScale = trackScale;
			if (startBuildings)
			{
				float buildingsScaleX = Mathf.Lerp(0, 1, Mathf.Abs(Time.time - timer - 0.2f) * 5);
				var buildingsScale = startBuildings.transform.localScale;
				buildingsScale.x = buildingsScaleX;
				startBuildings.transform.localScale = buildingsScale;
			}
			// The first condition holds whenever t is not exactly timer + 0.2, so with flagOnce2
			// this restore normally runs on the first frame after timer.
			if (!(Mathf.Abs(Time.time - timer - 0.2f) <= 0) && flagOnce2 == 0)
			{
				flagOnce2 = 1;
				StaticVariables.cityCurrentColor = StaticVariables.cityBasicColor;
				trackGroundObj.GetComponent<Renderer>().material = trackGroundOrigMat;
				trackBordersObj.GetComponent<Renderer>().material = trackBordersOrigMat;
				warpSnd.GetComponent<AudioSource>().Play();
				GameMatComp.MainMusic.volume = StaticVariables.musicVolume / 8f;
				GameMatComp.MainMusic.pitch = 1;
				GameMatComp.MainMusic.Play();
				GameMatComp.AntibonusMusic.volume = StaticVariables.musicVolume / 8f;
				GameMatComp.AntibonusMusic.pitch = 1;
				GameMatComp.AntibonusMusic.Stop();
				GameMatComp.PortalMusic.Stop();
				// Same 15-level clearing as in the setup, starting from Track because bone was
				// either reset there or never moved.
				int i = 1;
				for (; i < 16; i++)
				{
					bone = bone.GetChild(0);
					int j = 0;
					for (; j < bone.childCount; j++)
					{
						if (!bone.GetChild(j).gameObject.CompareTag("Bone"))
						{
							Destroy(bone.GetChild(j).gameObject);
						}
					}
				}
			}
			// Past timer + 0.4 every factor exceeds 1, so all scales are back at 1; the sky is
			// detached before its helper is destroyed.
			if (Mathf.Abs(Time.time - timer - 0.2f) > 0.2f)
			{
				sky.transform.parent = null;
				Destroy(helperScaler);
				Destroy(this);
			}
		}
	}

	public virtual void CreateHologram(Material mat, float st, float sp, float sst)
	{
		// Spawns two copies of GameMatComp.poly under Bone2 with the given material and timing;
		// they differ only in offset, mirrored in y at 27.5 and -27.5, and in rotation.
		GameObject hologram = Instantiate(GameMatComp.poly, new Vector3(0, 0, 0), Quaternion.identity);
		hologram.GetComponent<Renderer>().material = mat;
		hologram.AddComponent<UpdateHologram>();
		hologram.transform.parent = GameObject.Find("Bone2").transform;
		hologram.transform.localScale = new Vector3(56, 14, 14);
		UpdateHologram uh = (UpdateHologram)hologram.GetComponent("UpdateHologram");
		uh.startTime = st;
		uh.stopPosition = sp;
		uh.sStartTime = sst;
		uh.Vec3 = new Vector3(20, 27.5f, 7);
		uh.Vec3rot = new Vector3(90, 0, 0);
		hologram = Instantiate(GameMatComp.poly, new Vector3(0, 0, 0), Quaternion.identity);
		hologram.GetComponent<Renderer>().material = mat;
		hologram.AddComponent<UpdateHologram>();
		hologram.transform.parent = GameObject.Find("Bone2").transform;
		hologram.transform.localScale = new Vector3(56, 14, 14);
		uh = (UpdateHologram)hologram.GetComponent("UpdateHologram");
		uh.startTime = st;
		uh.stopPosition = sp;
		uh.sStartTime = sst;
		uh.Vec3 = new Vector3(20, -27.5f, 7);
		uh.Vec3rot = new Vector3(-90, 0, 180);
	}

	public virtual void Main()
	{
	}
}
