using UnityEngine;

/// <summary>
/// Menu-side copies of options; Start assigns nothing, so these keep whatever other code last set.
/// </summary>
public class StaticVariablesMenu : MonoBehaviour {
	
	public static int enabledMenuReflections;
	public static GameObject menuRefCam;
	
	//OPTIONS
	
	public static int soundVolume;
	public static int musicVolume;

	public static int uploadScoreFlag;	//1 - первый раз сохранили Score, 0 - не первый

	public static int siteLogoFlag; //1 - логотип спрятан в меню, 0 - изначальное состояние
	
	//INIT
	void Start () {
		
	}
	
}
