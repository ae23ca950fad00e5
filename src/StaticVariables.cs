/*
 * Holds game-wide state in static fields that scripts read and write directly. Start resets the
 * per-run values and reloads options and control positions from PlayerPrefs, where a missing key
 * reads as 0. Fields set elsewhere, such as the city colours, crash pivots, reflection mode and
 * track angle, are not touched here.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour {

//GAME
	public static float speed;
	/// <summary>
	/// Set by RotateGameOverHologram; the track-bending scripts stand still while this flag or
	/// paused is true.
	/// </summary>
	public static bool gameOver;
	public static bool paused;
	public static bool preGameOver;
	public static Vector3 Vector3DSBCam = new Vector3(0f,0f,0f);
	public static bool startEff;
	public static int difficulty;
	public static float distance;
	public static float playerScore;

	public static Color32 cityBasicColor;
	public static Color32 cityColorFirst;
	public static Color32 cityColorSecond;
	public static Color32 cityCurrentColor;
	public static int flagChangeColors;
	public static int bonusHammer;

	public static GameObject FlyingCrashPivot;
	public static GameObject FlyingLaserCrashPivot;
	public static GameObject FlyingLaserContactPivot;

	public static GameObject track;

	public static bool SuperFlag;
	public static bool ABRCIsNow;

	//OPTIONS
	
	public static int soundVolume;
	public static int musicVolume;

	public static int SensivityValue;
	public static int InvertAxisCBValue;
	public static int ControlTypeValue;

	/// <summary>
	/// Holds 0 or 1. PrepareGame sets it in Awake, before this Start runs, and StartEffect enables
	/// the reflection camera's flare only when it is 1.
	/// </summary>
	public static int enabledReflections;
	public static bool portalActive;
	/// <summary>
	/// Each track-bending script reads it once in its Start as the basis of every bone's turn.
	/// </summary>
	public static int trackAngle;

	public static bool trackInRotation;

//DEBUG
	
	public static Vector2 deltaTouchPosDebug;

//UPLOAD
	public static int uploadScoreFlag;	//1 - первый раз сохранили Score, 0 - не первый

//CONTROLS
	public static Vector2 buttonJumpPos;
	public static Vector2 buttonDoubleJumpPos;	

	public static Vector2 hammersPos;
	public static int hammersVector;
	
//INIT
	void Start () {
		// Speed starts at 0 and StartEffect ramps it to 60 after 7.5 seconds; setting startEff to
		// true lets that intro run.
		speed = 0;
		gameOver = false;
		paused = false;
		preGameOver = false;
		Vector3DSBCam = new Vector3(0f,0f,0f);
		startEff = true;
		difficulty = 1;
		distance = 0;
		playerScore = 0;
		
		flagChangeColors = 0;
		bonusHammer = 0;
		SuperFlag = false;
		ABRCIsNow = false;
		portalActive = false;
		
		track = GameObject.Find("Track");

		soundVolume = PlayerPrefs.GetInt("Options_Audio_volumeSound");
		musicVolume = PlayerPrefs.GetInt("Options_Audio_volumeMusic");

		SensivityValue = PlayerPrefs.GetInt("Options_Controls_SensivityValue");
		InvertAxisCBValue = PlayerPrefs.GetInt("Options_Controls_InvertAxisValue");
		ControlTypeValue = PlayerPrefs.GetInt("Options_Controls_ControlTypeValue");

		uploadScoreFlag = PlayerPrefs.GetInt("Upload_Score_Flag");

		// Positions are read as integers, so saved button coordinates are whole numbers.
		buttonJumpPos = new Vector2(PlayerPrefs.GetInt("Options_Controls_JumpBtnCoordX"),PlayerPrefs.GetInt("Options_Controls_JumpBtnCoordY"));
		buttonDoubleJumpPos = new Vector2(PlayerPrefs.GetInt("Options_Controls_DoubleJumpBtnCoordX"),PlayerPrefs.GetInt("Options_Controls_DoubleJumpBtnCoordY"));
		hammersPos = new Vector2(PlayerPrefs.GetInt("Options_Controls_BonusHammerCoordX"),PlayerPrefs.GetInt("Options_Controls_BonusHammerCoordY"));
		hammersVector = PlayerPrefs.GetInt("Options_Controls_BonusHammerVector");

		trackInRotation = false;
	}
	
	void Update () {
		
	}
}
