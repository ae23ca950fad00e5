/*
 * Draws the main menu as four stacked, texture-only IMGUI buttons centred horizontally. Start
 * loads sceneMain and Exit quits the application. Stats and Options only change their look.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;


[System.Serializable] public class UpdateButtons : MonoBehaviour {


public GUIStyle StartGame;
public GUIStyle Stats;
public GUIStyle Options;
public GUIStyle Exit;


public virtual void Start () {

}

public virtual void Update () {

}

public virtual void OnGUI()
{
	// Width and height are screen fractions: at 1280×720 each button is 420×70, x = 640 − 210 =
	// 430, and Start Game sits four heights up at y = 440, Exit at y = 650.
	var buttonWidth = 3.04761f;
	var buttonHeight = 10.28571f;

	if(UnityEngine.GUI.Button(new UnityEngine.Rect(Screen.width/2-Screen.width/buttonWidth/2, Screen.height-Screen.height/buttonHeight*4,
	Screen.width/buttonWidth, Screen.height/buttonHeight),"",StartGame))	
	{
		// Copying the active texture into normal keeps the pressed look after the click.
		StartGame.normal.background=StartGame.active.background;
		
		SceneManager.LoadScene("sceneMain");				
	}

	if(UnityEngine.GUI.Button(new UnityEngine.Rect(Screen.width/2-Screen.width/buttonWidth/2, Screen.height-Screen.height/buttonHeight*3,
	Screen.width/buttonWidth, Screen.height/buttonHeight),"",Stats))	
	{
		Stats.normal.background=Stats.active.background;
	}

	if(UnityEngine.GUI.Button(new UnityEngine.Rect(Screen.width/2-Screen.width/buttonWidth/2, Screen.height-Screen.height/buttonHeight*2,
	Screen.width/buttonWidth, Screen.height/buttonHeight),"",Options))	
	{
		Options.normal.background=Options.active.background;
	}

	if(UnityEngine.GUI.Button(new UnityEngine.Rect(Screen.width/2-Screen.width/buttonWidth/2, Screen.height-Screen.height/buttonHeight,
	Screen.width/buttonWidth, Screen.height/buttonHeight),"",Exit))	
	{
		Exit.normal.background=Exit.active.background;
		
		Application.Quit();
	}	
		
}




public virtual void Main () {}
}
