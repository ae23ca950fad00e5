/*
 * Prepares a game scene in Awake: caps the frame rate at 60, sets the reflection mode and tunes
 * the ground transparency to match it, stores the crash-effect pivots and the city colours in
 * StaticVariables, counts the game in PlayerPrefs and applies the saved volumes. Awake runs before
 * any Start, so the StaticVariables fields written here are ready when other scripts start, and
 * StaticVariables.Start does not overwrite them.
 */
using UnityEngine;

public class PrepareGame : MonoBehaviour {

	void Awake () {
		Application.targetFrameRate = 60;
		StaticVariables.enabledReflections = 1; 
		

		if(StaticVariables.enabledReflections == 0)
		{
			// In mode 0 the reflection camera is switched off, the buildings and sky pivot get a y
			// scale of -1, the ground alpha is 0.8 and the main camera renders every layer (mask
			// -1).
			GameObject.Find("ReflectionCamera").SetActive(false);

			var startBuildings = GameObject.Find("StartBuildings");
			startBuildings.transform.localScale = new Vector3(startBuildings.transform.localScale.x,-1,startBuildings.transform.localScale.z);

			var skyPivot = GameObject.Find("3DSBCamPivot");
			skyPivot.transform.localScale = new Vector3(skyPivot.transform.localScale.x,-1,skyPivot.transform.localScale.z);

			float newAlpha1 = 0.8f;
			// Color is a struct, so the alpha is changed on a copy and must be written back to the
			// material to take effect.
			var col3 = (GameObject.Find("Track/MGround").transform).GetComponent<Renderer> ().material.color;
			col3.a = newAlpha1;
			(GameObject.Find("Track/MGround").transform).GetComponent<Renderer> ().material.color = col3;

			float newAlpha2 = 0.8f;
			var col4 = (GameObject.Find("TrackPart/MGround").transform).GetComponent<Renderer> ().material.color;
			col4.a = newAlpha2;
			(GameObject.Find("TrackPart/MGround").transform).GetComponent<Renderer> ().material.color = col4;

			Camera.main.cullingMask = -1;
		}

		if(StaticVariables.enabledReflections == 1)
		{
			float newAlpha1 = 0.6f;
			var col3 = (GameObject.Find("Track/MGround").transform).GetComponent<Renderer> ().material.color;
			col3.a = newAlpha1;
			(GameObject.Find("Track/MGround").transform).GetComponent<Renderer> ().material.color = col3;

			float newAlpha2 = 0.6f;
			var col4 = (GameObject.Find("TrackPart/MGround").transform).GetComponent<Renderer> ().material.color;
			col4.a = newAlpha2;
			(GameObject.Find("TrackPart/MGround").transform).GetComponent<Renderer> ().material.color = col4;
		}

		// GameObject.Find only returns active objects, so each pivot is looked up and stored
		// before it is hidden; later code reaches it through these static references.
		StaticVariables.FlyingCrashPivot = GameObject.Find("Player/FlyingCrashPivot");
		StaticVariables.FlyingCrashPivot.SetActive(false);
		StaticVariables.FlyingLaserCrashPivot = GameObject.Find("Player/FlyingLaserCrashPivot");
		StaticVariables.FlyingLaserCrashPivot.SetActive(false);
		StaticVariables.FlyingLaserContactPivot = GameObject.Find("Player/FlyingLaserContactPivot");
		StaticVariables.FlyingLaserContactPivot.SetActive(false);

		StaticVariables.cityColorFirst = new Color32(92, 72, 144, 255);
		StaticVariables.cityBasicColor = new Color32(35, 87, 114, 255);
		StaticVariables.cityColorSecond = new Color32(169, 20, 0, 255);
		StaticVariables.cityCurrentColor = new Color32(35, 87, 114, 255);

		// A missing key reads as 0, so the first game stores 1.
		int totalGamesPlayed = PlayerPrefs.GetInt("Statistics_TotalGamesPlayed");
		totalGamesPlayed++;
		PlayerPrefs.SetInt("Statistics_TotalGamesPlayed", totalGamesPlayed);

		SetupSoundVolume(PlayerPrefs.GetInt("Options_Audio_volumeSound"));
		SetupMusicVolume(PlayerPrefs.GetInt("Options_Audio_volumeMusic"));
	}

	void Update () {
	
	}
	
	public void SetupSoundVolume(int val) {
		var soundSource = GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials") as GameMaterials;
		// Stored levels are divided by 8: a setting of 8 gives volume 1.0, 4 gives 0.5, and a
		// missing key (0) mutes the sound.
		soundSource.AntibonusSound.volume = val/8f;
		soundSource.BlockCrashSound.volume = val/8f;
		soundSource.BonusSound.volume = val/8f;
		soundSource.CrashSound.volume = val/8f;
		soundSource.LaserSound.volume = val/8f;
		soundSource.SwooshSound.volume = val/8f;
		soundSource.WarpSound.volume = val/8f;
		soundSource.ShieldSound.volume = val/8f;
		soundSource.CoinSound.volume = val/8f;
	}

	public void SetupMusicVolume(int val) {
		var soundSource = GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials") as GameMaterials;
		soundSource.MainMusic.volume = val/8f;
		soundSource.AntibonusMusic.volume = val/8f;
		soundSource.PortalMusic.volume = val/8f;
		soundSource.GameOverMusic.volume = val/8f;
	}		
}
