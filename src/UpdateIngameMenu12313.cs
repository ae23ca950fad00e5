/*
 * Draws a pause menu with immediate-mode GUI over the running game, and Escape toggles the pause.
 * Update flips the shared StaticVariables.paused flag and Time.timeScale. OnGUI reads that flag on
 * each GUI pass and draws the one screen chosen by menuState; its buttons move between screens or
 * end the session. Layouts are given in a 1280x720 reference space and scaled to the real screen,
 * mostly through NewRect. Helper methods draw track bars, a check box, a two-way selector and
 * draggable jump buttons, and their values persist in private fields for as long as the component
 * lives.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class UpdateIngameMenu12313 : MonoBehaviour {
	
public string stringToEdit = string.Empty;

public GUIStyle resumeBTN;
public GUIStyle restartBTN;
public GUIStyle optionsBTN;
public GUIStyle mainmenuBTN;
public GUIStyle exitBTN;
public GUIStyle backBTN;
public Texture menuBackgroundTexture;
public Texture menuBorderTexture;
public Texture exitConfirmTexture;
public GUIStyle yesBTN;
public GUIStyle noBTN;
public GUIStyle audioBTN;
public GUIStyle controlsBTN;
public GUIStyle interfaceBTN;
public GUIStyle arrowRBTN;
public GUIStyle arrowLBTN;
public GUIStyle buttonJump;
public GUIStyle buttonDoubleJump;
public Texture soundTex;
public Texture musicTex;
public Texture audioTrackBarDisTex;
public Texture audioTrackBarActTex;
public Texture sensitivityTex;
public Texture sensitivityTrackBarDisTex;
public Texture sensitivityTrackBarActTex;
public Texture invertAxisTex;
public Texture controllerTex;
public Texture checkBoxDis;
public Texture checkBoxAct;
public Texture gsensorTex;
public Texture touchTex;
public Texture jumpTex;
public Texture doubleJumpTex;
public Texture debugPointTex;
/// <summary>
/// Distance display, hidden while paused and shown again on resume.
/// </summary>
private GameObject distInfoGO;
private int tempTime;
private int tempBestScore;

/// <summary>
/// Screen shown while paused: 0 main, 21 options, 211 audio, 212 controls, 213 button layout, 41
/// exit confirmation.
/// </summary>
private int menuState = 0;
/// <summary>
/// Top margin of the button column: 104 reference units scaled to the screen height.
/// </summary>
private int offset = 0;

/// <summary>
/// Track bar fill fractions, set in steps of 1/8. Sound and music can drop to 0, but sensitivity
/// bottoms out at 1/8.
/// </summary>
private float coofSndTB = 1;
private float coofMusTB = 1;
private float coofSensTB = 1;

/// <summary>
/// Flipped between 0 and 1 by DrawCheckBox.
/// </summary>
private int inverseControlCB = 0;
/// <summary>
/// Clamped to 0 or 1 by DrawChangeBox: 1 shows the g-sensor picture and 0 the touch picture.
/// </summary>
private int controlTypeCB = 0;

public int angleTrack = 0;

/// <summary>
/// Mouse position from the previous OnGUI call, used to turn mouse motion into a drag delta.
/// </summary>
private Vector2 oldMousePos = new Vector2();

/// <summary>
/// Centres of the jump and double-jump buttons in reference units; each button is drawn as a
/// 200x200 square around its centre.
/// </summary>
private int xJ = 100;
private int yJ = 100;
private int xDJ = 300;
private int yDJ = 300;
/// <summary>
/// Button being dragged: 0 none, 1 jump, 2 double jump.
/// </summary>
private int currentInterfaceBTN = 0;

public virtual void Start()
{
xJ = 100;
yJ = 100;
xDJ = 300;
yDJ = 300;	
currentInterfaceBTN = 0;

// The path must resolve, because Update and the resume button call SetActive on the result.
distInfoGO = GameObject.Find("Main Camera/TXTDistance");
menuState = 0;
}

// примитивный поиск нажатия Escape
public virtual void Update () {    
	if(!StaticVariables.gameOver && !StaticVariables.preGameOver)
	if(Input.GetKeyDown(KeyCode.Escape))
	{
	 	// Pausing zeroes Time.timeScale so time-scaled motion stops, and it always opens the main
	 	// screen even if a submenu was left open last time.
	 	if(!StaticVariables.paused)
		{
			StaticVariables.paused = true;
			Time.timeScale = 0;
			distInfoGO.SetActive(false);
			menuState = 0;
		}
		else
		{
			// Resuming leaves menuState as it is, since the next pause resets it anyway.
			StaticVariables.paused = false;
			Time.timeScale = 1;
			distInfoGO.SetActive(true);
		}	
	}
}

public virtual void OnPaused() {
	
}

public virtual void OnGUI() {		
	// OnGUI can run several times per frame (once per GUI event), so everything below redraws and
	// re-tests input on each pass.
	if (StaticVariables.paused)
	    {
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), menuBackgroundTexture, ScaleMode.StretchToFill , true, 0);
		// The borders are 64-pixel bands; the bottom one uses a negative height so it extends
		// upward from the bottom edge.
		GUI.DrawTexture (new Rect (0, 0, Screen.width, 64), menuBorderTexture, ScaleMode.StretchToFill , true, 0);
		GUI.DrawTexture (new Rect (0, Screen.height, Screen.width, -64), menuBorderTexture, ScaleMode.StretchToFill , true, 0);
		if (menuState == 0)
		{
		// On a 1920x1080 screen the scale is 1.5, so each button is 768x192 at x = 960 - 384 =
		// 576. The first sits at y = 156 and each following one 192 lower.
		offset = (int)((104)*(Screen.height/720.0f));	
		if (GUI.Button(new Rect((Screen.width/2)-256*(Screen.width/1280.0f), 0+offset,
                                     512*(Screen.width/1280.0f), 128*(Screen.height/720.0f)), "", resumeBTN)) {
				StaticVariables.paused = false;
                Time.timeScale = 1;
				distInfoGO.SetActive(true);
		}
		
		if (GUI.Button(new Rect((Screen.width/2)-256*(Screen.width/1280.0f), (128*(Screen.height/720.0f))*1+offset,
                                     512*(Screen.width/1280.0f), 128*(Screen.height/720.0f)), "", optionsBTN)) 
		{
			menuState = 21;
		}
		
		if (GUI.Button(new Rect((Screen.width/2)-256*(Screen.width/1280.0f), (128*(Screen.height/720.0f))*2+offset,
                                     512*(Screen.width/1280.0f), 128*(Screen.height/720.0f)), "", mainmenuBTN)) 
		{			
			// Time is restored before loading because timeScale is global and would otherwise keep
			// the loaded scene frozen.
			Time.timeScale = 1;
			
			// The best score is overwritten only when this run's distance beats it. Total play
			// time grows by this session's seconds since the level loaded.
			tempBestScore = PlayerPrefs.GetInt("Statistics_BestScore");
			if(StaticVariables.distance > tempBestScore) PlayerPrefs.SetInt("Statistics_BestScore", (int)StaticVariables.distance);
			PlayerPrefs.SetInt("Statistics_LastDistance", (int)StaticVariables.distance);
			// Longest play time is set when this session beats the stored longest value.
			if(Time.timeSinceLevelLoad > PlayerPrefs.GetInt("Statistics_LongestPlayTime")) PlayerPrefs.SetInt("Statistics_LongestPlayTime", (int)Time.timeSinceLevelLoad);
			PlayerPrefs.SetInt("Statistics_LastPlayTime", (int)Time.timeSinceLevelLoad);
			tempTime = (int)(PlayerPrefs.GetInt("Statistics_TotalPlayTime") + Time.timeSinceLevelLoad);
			PlayerPrefs.SetInt("Statistics_TotalPlayTime", tempTime);
			
			SceneManager.LoadScene("sceneMenu");
		}
		
		if (GUI.Button(new Rect((Screen.width/2)-256*(Screen.width/1280.0f), (128*(Screen.height/720.0f))*3+offset,
                                     512*(Screen.width/1280.0f), 128*(Screen.height/720.0f)), "", exitBTN)) 
		{
			menuState = 41;
		}
		}
		if (menuState == 21)
		{
		offset = (int)((104)*(Screen.height/720.0f));
		if (GUI.Button(new Rect((Screen.width/2)-256*(Screen.width/1280.0f), 0+offset,
                                     512*(Screen.width/1280.0f), 128*(Screen.height/720.0f)), "", audioBTN)) 
		{
			menuState = 211;
		}
		if (GUI.Button(new Rect((Screen.width/2)-256*(Screen.width/1280.0f), (128*(Screen.height/720.0f))*1+offset,
                                     512*(Screen.width/1280.0f), 128*(Screen.height/720.0f)), "", controlsBTN)) 
		{
			menuState = 212;
		}
		if (GUI.Button(new Rect((Screen.width/2)-256*(Screen.width/1280.0f), (128*(Screen.height/720.0f))*2+offset,
                                     512*(Screen.width/1280.0f), 128*(Screen.height/720.0f)), "", interfaceBTN)) 
		{
			menuState = 213;
		}
		
		if (GUI.Button(new Rect((Screen.width/2)-256*(Screen.width/1280.0f), (128*(Screen.height/720.0f))*3+offset,
                                     512*(Screen.width/1280.0f), 128*(Screen.height/720.0f)), "", backBTN)) 
		{
			menuState = 0;
		}
		}		
		if (menuState == 211)
		{
		offset = (int)((104)*(Screen.height/720.0f));	
		GUI.DrawTexture (NewRect (0, 168, 512, 128), soundTex, ScaleMode.StretchToFill , true, 0);
		GUI.DrawTexture (NewRect (0, 296, 512, 128), musicTex, ScaleMode.StretchToFill , true, 0);
		
		DrawTrackBarSnd(NewRect(640, 168, 512, 128));
		DrawTrackBarMus(NewRect(640, 296, 512, 128));
			
		
		// Back buttons in the submenus return to the options screen, not the main one.
		if (GUI.Button(NewRect (384, 488, 512, 128), "", backBTN)) 
		{
			menuState = 21;
		}
		}
		if (menuState == 212)
		{	
		offset = (int)((104)*(Screen.height/720.0f));
		GUI.DrawTexture (NewRect (0, 72, 512, 128), sensitivityTex, ScaleMode.StretchToFill , true, 0);
		GUI.DrawTexture (NewRect (0, 200, 512, 128), invertAxisTex, ScaleMode.StretchToFill , true, 0);
		GUI.DrawTexture (NewRect (0, 328, 512, 128), controllerTex, ScaleMode.StretchToFill , true, 0);

		DrawTrackSensitivity(NewRect(640, 72, 512, 128));
		DrawCheckBox(NewRect(640, 200, 128, 128));
		// Passes reference coordinates unscaled because DrawChangeBox runs them through NewRect
		// itself; scaling here as well would scale twice.
		DrawChangeBox(new Rect(640, 328, 512, 128));
		 
		if (GUI.Button(NewRect (384, 488, 512, 128), "", backBTN)) 
		{
			menuState = 21;
		}
		}
		if (menuState == 213)
		{		
		offset = (int)((104)*(Screen.height/720.0f));
		Vector2 delta = new Vector2();
		// Mouse motion since the previous GUI pass. The y component is subtracted below because
		// screen mouse y grows upward while GUI y grows downward.
		delta = (Vector2)Input.mousePosition - (Vector2)oldMousePos;
		oldMousePos = (Vector2)Input.mousePosition;
		// Only the button selected in DrawButtonSetup follows the mouse; currentInterfaceBTN is
		// set and cleared there.
		if(currentInterfaceBTN == 1){
			xJ = (int)(xJ + delta.x);
			yJ = (int)(yJ - delta.y);
		}
		DrawButtonSetup(NewRect((xJ-100), (yJ-100), 200, 200), jumpTex);
		if(currentInterfaceBTN == 2){
			xDJ = (int)(xDJ + delta.x);
			yDJ = (int)(yDJ - delta.y);
		}
		DrawButtonSetup(NewRect((xDJ-100), (yDJ-100), 200, 200), doubleJumpTex);
		
		if (GUI.Button(NewRect(384, 488, 512, 128), "", backBTN)) 
		{
			menuState = 21;
		}
		}
		if (menuState == 41)
		{
		// The confirmation picture is centred, and the Yes and No buttons are centred on the left
		// and right quarters of the screen, 0.4 of the height above the bottom edge.
		GUI.DrawTexture (new Rect ((Screen.width/2)-384*(Screen.width/1280.0f), Screen.height/8, 768*(Screen.width/1280.0f), 384*(Screen.height/720.0f)), exitConfirmTexture, ScaleMode.ScaleToFit , true, 0);
		if (GUI.Button (new Rect ((Screen.width/4)-256*(Screen.width/1280.0f), Screen.height-(Screen.height/2.5f), 512*(Screen.width/1280.0f), 128*(Screen.height/720.0f)), "", yesBTN)) 
		{
		// Writes the same statistics as the main menu button, then quits.
		tempBestScore = PlayerPrefs.GetInt("Statistics_BestScore");
		if(StaticVariables.distance > tempBestScore) PlayerPrefs.SetInt("Statistics_BestScore", (int)StaticVariables.distance);
		
		PlayerPrefs.SetInt("Statistics_LastDistance", (int)StaticVariables.distance);
		if(Time.timeSinceLevelLoad > PlayerPrefs.GetInt("Statistics_LongestPlayTime")) PlayerPrefs.SetInt("Statistics_LongestPlayTime", (int)Time.timeSinceLevelLoad);
		PlayerPrefs.SetInt("Statistics_LastPlayTime", (int)Time.timeSinceLevelLoad);
		tempTime = (int)(PlayerPrefs.GetInt("Statistics_TotalPlayTime") + Time.timeSinceLevelLoad);
		PlayerPrefs.SetInt("Statistics_TotalPlayTime", tempTime);
		Application.Quit ();
		}

		if (GUI.Button (new Rect (Screen.width-(Screen.width/4)-256*(Screen.width/1280.0f), Screen.height-(Screen.height/2.5f), 512*(Screen.width/1280.0f), 128*(Screen.height/720.0f)), "", noBTN)) 
		{
		
		// No returns to the main screen.
		menuState = 0;
		}
		}
	}
}


// Настройка кнопок управления
public virtual void DrawButtonSetup(Rect tempRect, Texture tex) {
	Texture tempTex = (Texture)tex;	
	Vector2 mousePos = (Vector2)Input.mousePosition;
	// Converts screen mouse y, which counts up from the bottom, to GUI y, which counts down from
	// the top; for a mouse on screen this equals Screen.height - y.
	float GUIy = Mathf.Abs(mousePos.y - Screen.height);
	
	// A press selects a button only inside the circle of radius width/2 around its centre, so the
	// square's corners don't count. The texture passed in tells which button it is.
	if(!(Vector2.Distance(new Vector2(mousePos.x, GUIy), new Vector2(tempRect.x+tempRect.width/2, tempRect.y+tempRect.height/2)) >= (tempRect.width/2))){
	if(Input.GetMouseButtonDown (0)){
	if(tex == (Texture)jumpTex) currentInterfaceBTN = 1;
	if(tex == (Texture)doubleJumpTex) currentInterfaceBTN = 2;
	}}
	// Releasing the mouse anywhere ends the drag.
	if(Input.GetMouseButtonUp (0))currentInterfaceBTN = 0;
	
	// Clamping moves only this drawn copy; the stored centres can still leave the screen.
	if(tempRect.x < 0) tempRect.x = 0;
	if(tempRect.x + tempRect.width > Screen.width) tempRect.x = Screen.width - tempRect.width;
	if(tempRect.y < 0) tempRect.y = 0;
	if(tempRect.y + tempRect.height > Screen.height) tempRect.y = Screen.height - tempRect.height;
	
	// If the dragged jump button's centre comes within one button width of the double-jump centre,
	// and the mouse is not within a quarter width of that centre, the button is drawn pushed out
	// to exactly one width away along the line between the centres.
	if(tex == (Texture)jumpTex)
	if(!(Vector2.Distance(new Vector2(tempRect.x+tempRect.width/2, tempRect.y+tempRect.height/2), new Vector2(xDJ*(Screen.width/1280.0f), yDJ*(Screen.height/720.0f))) >= (tempRect.width))
	&& currentInterfaceBTN == 1
	&& !(Vector2.Distance(new Vector2(mousePos.x, GUIy), new Vector2(xDJ*(Screen.width/1280.0f), yDJ*(Screen.height/720.0f))) <= (tempRect.width/4))){
	GUI.DrawTexture (new Rect(tempRect.x+tempRect.width/2, tempRect.y+tempRect.height/2, 2, 2), debugPointTex, ScaleMode.StretchToFill , true, 0);
	GUI.DrawTexture (new Rect(xDJ*(Screen.width/1280.0f), yDJ*(Screen.height/720.0f), 2, 2), debugPointTex, ScaleMode.StretchToFill , true, 0);
	// Direction from the double-jump centre to the jump centre, in pixels. Vector2.Angle gives
	// 0..180 degrees from (0,1), and a negative x turns that into 360 minus the angle, so the sin
	// and cos below give back the direction's x and y.
	Vector2 forAngle = new Vector2((xJ-xDJ)*(Screen.width/1280.0f), (yJ-yDJ)*(Screen.height/720.0f));
	float drawAngle = Vector2.Angle(Vector2.up, forAngle.normalized);
	if(forAngle.normalized.x < 0) drawAngle = 360 - drawAngle;
	float x0 = xDJ*(Screen.width/1280.0f);
	float y0 = yDJ*(Screen.height/720.0f);
	// For a direction of (0,-1) the angle is 180 degrees, with sin 0 and cos -1, so the unit step
	// points one pixel up the screen.
	float x1 = (Mathf.Sin((drawAngle)*3.14159265358979f/180f))+x0;
	float y1 = (Mathf.Cos((drawAngle)*3.14159265358979f/180f))+y0;
	float d = (tempRect.width); //мы должны найти коэффициент L, на который удлиняется отрезок
	// Scales the unit step from (x0, y0) to length d. For example, with d = 200 and the angle at
	// 90 degrees, resx = x0 + 200 and resy = y0.
	float resx = x0 + d*(x1-x0)/Mathf.Sqrt(Mathf.Pow(x1-x0, 2)+Mathf.Pow(y1-y0, 2));
	float resy = y0 + d*(y1-y0)/Mathf.Sqrt(Mathf.Pow(x1-x0, 2)+Mathf.Pow(y1-y0, 2));
		
	GUI.DrawTexture (new Rect(resx, resy, 8, 8), debugPointTex, ScaleMode.StretchToFill , true, 0);
	// Only the drawn rectangle moves; xJ and yJ keep the position driven by the mouse.
	tempRect.x = resx - tempRect.width/2;
	tempRect.y = resy - tempRect.height/2;

	}
	
	// The double-jump button shows only debug marks when it is near the other button; it is not
	// pushed away.
	if(tex == (Texture)doubleJumpTex)
	if(!(Vector2.Distance(new Vector2(tempRect.x+tempRect.width/2, tempRect.y+tempRect.height/2), new Vector2(xJ*(Screen.width/1280.0f), yJ*(Screen.height/720.0f))) >= (tempRect.width))
	&& currentInterfaceBTN == 2){
	GUI.DrawTexture (new Rect(tempRect.x+tempRect.width/2, tempRect.y+tempRect.height/2, 4, 4), debugPointTex, ScaleMode.StretchToFill , true, 0);
	GUI.DrawTexture (new Rect(xJ*(Screen.width/1280.0f), yJ*(Screen.height/720.0f), 4, 4), debugPointTex, ScaleMode.StretchToFill , true, 0);
	}
	
	GUI.DrawTexture (new Rect (tempRect.x, tempRect.y, tempRect.width, tempRect.height), tempTex, ScaleMode.StretchToFill , true, 0);
}

// корректировка разрешения
public virtual Rect NewRect(int x, int y, int width, int height) {
	Rect result = new Rect();
	// On a 640x360 screen, NewRect(640, 168, 512, 128) gives (320, 84, 256, 64).
	result = new Rect(x*(Screen.width/1280.0f), y*(Screen.height/720.0f), width*(Screen.width/1280.0f), height*(Screen.height/720.0f));	
	return result;
}

// функция выпиленный slider за неимением времени переделывать все
// полоска выбора
public virtual void DrawTrackBarMus(Rect tempRect) {
	Vector2 mousePos = (Vector2)Input.mousePosition;
	float GUIy = Mathf.Abs(mousePos.y - Screen.height);
	
	
	if (Input.GetMouseButton (0))
	{
	// While the button is held inside the bar, the fill snaps up to the next eighth. With width
	// 512, a press 100 pixels in gives ceil(100 / 64) / 8 = 0.25, and values run from 1/8 to 1.
	if(!(mousePos.x <= tempRect.x) && !(mousePos.x >= tempRect.x+tempRect.width) && !(GUIy <= tempRect.y)  && !(GUIy >= tempRect.y+tempRect.height))
	coofMusTB = (Mathf.Ceil((Input.mousePosition.x-tempRect.x)/(tempRect.width/8))/8);
	// A strip one eighth of the bar's width, just left of the bar, sets the fill to 0; this is the
	// only way to reach 0.
	if(!(mousePos.x <= tempRect.x-(tempRect.width/8)) && !(mousePos.x >= tempRect.x) && !(GUIy <= tempRect.y)  && !(GUIy >= tempRect.y+tempRect.height))
	coofMusTB = 0;
	}
	
	// The active texture covers 0..coof of the bar and the disabled one covers the rest, with
	// matching texture coordinates so each image is cropped, not stretched. Abs(coof - 1) equals 1
	// - coof because the value stays within 0..1.
	GUI.DrawTextureWithTexCoords (new Rect(tempRect.x, tempRect.y, (tempRect.width*coofMusTB), tempRect.height), audioTrackBarActTex, new Rect(0.0f, 0.0f, 1*coofMusTB, 1.0f), true);
	GUI.DrawTextureWithTexCoords (new Rect(tempRect.x+(coofMusTB*tempRect.width), tempRect.y, (tempRect.width*(Mathf.Abs(coofMusTB-1))), tempRect.height), audioTrackBarDisTex, new Rect(coofMusTB, 0.0f, 1*(Mathf.Abs(coofMusTB-1)), 1.0f), true);    
}

// полоска выбора
public virtual void DrawTrackBarSnd(Rect tempRect) {
	Vector2 mousePos = (Vector2)Input.mousePosition;
	float GUIy = Mathf.Abs(mousePos.y - Screen.height);
	
	if (Input.GetMouseButton (0))
	{
	// Same stepping and zero strip as the music bar, applied to sound.
	if(!(mousePos.x <= tempRect.x) && !(mousePos.x >= tempRect.x+tempRect.width) && !(GUIy <= tempRect.y)  && !(GUIy >= tempRect.y+tempRect.height))
	coofSndTB = (Mathf.Ceil((Input.mousePosition.x-tempRect.x)/(tempRect.width/8))/8);
	if(!(mousePos.x <= tempRect.x-(tempRect.width/8)) && !(mousePos.x >= tempRect.x) && !(GUIy <= tempRect.y)  && !(GUIy >= tempRect.y+tempRect.height))
	coofSndTB = 0;
	}
	
	GUI.DrawTextureWithTexCoords (new Rect(tempRect.x, tempRect.y, (tempRect.width*coofSndTB), tempRect.height), audioTrackBarActTex, new Rect(0.0f, 0.0f, 1*coofSndTB, 1.0f), true);
	GUI.DrawTextureWithTexCoords (new Rect(tempRect.x+(coofSndTB*tempRect.width), tempRect.y, (tempRect.width*(Mathf.Abs(coofSndTB-1))), tempRect.height), audioTrackBarDisTex, new Rect(coofSndTB, 0.0f, 1*(Mathf.Abs(coofSndTB-1)), 1.0f), true);    
}

public virtual void DrawTrackSensitivity(Rect tempRect) {	
	Vector2 mousePos = (Vector2)Input.mousePosition;
	float GUIy = Mathf.Abs(mousePos.y - Screen.height);
	
	// There is no zero strip here, so sensitivity stays between 1/8 and 1.
	if (Input.GetMouseButton (0) && !(mousePos.x <= tempRect.x) && !(mousePos.x >= tempRect.x+tempRect.width) && !(GUIy <= tempRect.y)  && !(GUIy >= tempRect.y+tempRect.height))
	coofSensTB = (Mathf.Ceil((Input.mousePosition.x-tempRect.x)/(tempRect.width/8))/8);
	
	GUI.DrawTextureWithTexCoords (new Rect(tempRect.x, tempRect.y, (tempRect.width*coofSensTB), tempRect.height), sensitivityTrackBarActTex, new Rect(0.0f, 0.0f, 1*coofSensTB, 1.0f), true);
	GUI.DrawTextureWithTexCoords (new Rect(tempRect.x+(coofSensTB*tempRect.width), tempRect.y, (tempRect.width*(Mathf.Abs(coofSensTB-1))), tempRect.height), sensitivityTrackBarDisTex, new Rect(coofSensTB, 0.0f, 1*(Mathf.Abs(coofSensTB-1)), 1.0f), true);
}

public virtual void DrawCheckBox(Rect tempRect) {		
	Vector2 mousePos = (Vector2)Input.mousePosition;
	float GUIy = Mathf.Abs(mousePos.y - Screen.height);
	
	// Toggles on release, not on hold. ResetInputAxes clears button state for the rest of the
	// frame, so a second GUI pass in the same frame doesn't see the same release and flip the
	// value back.
	if (Input.GetMouseButtonUp (0) && !(mousePos.x <= tempRect.x) && !(mousePos.x >= tempRect.x+tempRect.width) && !(GUIy <= tempRect.y)  && !(GUIy >= tempRect.y+tempRect.height))
	{
	inverseControlCB = 1-inverseControlCB;
	Input.ResetInputAxes();
	}
	
	
	if(inverseControlCB == 1)
	GUI.DrawTexture (new Rect (tempRect.x, tempRect.y, tempRect.width, tempRect.height), checkBoxAct, ScaleMode.StretchToFill , true, 0);
	else 
	GUI.DrawTexture (new Rect (tempRect.x, tempRect.y, tempRect.width, tempRect.height), checkBoxDis, ScaleMode.StretchToFill , true, 0);	
}

public virtual void DrawChangeBox(Rect tempRect) {
	// The arrows are 64x64 squares at the left and right ends, 32 reference units down. The clamps
	// keep the value at 0 or 1 because Button reports true on every call while a touch rests on an
	// arrow.
	if(Button(NewRect((int)tempRect.x, (int)(tempRect.y+32), 64, 64), arrowLBTN, new Rect (0, 0, 0, 0)))
	{
	controlTypeCB--;
	if (controlTypeCB < 0) controlTypeCB=0;
	}
	
	if(Button(NewRect((int)(tempRect.x+(tempRect.width-64)), (int)(tempRect.y+32), 64, 64), arrowRBTN , new Rect (0, 0, 0, 0)))
	{
	controlTypeCB++;
	if (controlTypeCB > 1) controlTypeCB=1;
	}
	if(controlTypeCB == 1)
	GUI.DrawTexture (NewRect ((int)tempRect.x, (int)tempRect.y, (int)tempRect.width, (int)tempRect.height), gsensorTex, ScaleMode.StretchToFill , true, 0);
	else 
	GUI.DrawTexture (NewRect ((int)tempRect.x, (int)tempRect.y, (int)tempRect.width, (int)tempRect.height), touchTex, ScaleMode.StretchToFill , true, 0);	
	
}

/// <summary>
/// Tests the first touch against tempRect, narrowed by wsRect.x on the left and wsRect.width on the
/// right, both in reference units. While the touch is inside, it draws the style's active
/// background and returns true; otherwise it draws the normal one and returns false.
/// </summary>
public virtual bool Button(Rect tempRect, GUIStyle style, Rect wsRect) {
	Texture tempTex = style.normal.background;
	bool result = false;
	
	if(Input.touchCount > 0)
	{	
	Vector2 touchPos = Input.GetTouch (0).position;
	float GUIy = Mathf.Abs(touchPos.y - Screen.height);
	
	if (!(touchPos.x <= tempRect.x+(wsRect.x*(Screen.width/1280.0f))) && !(touchPos.x >= tempRect.x+tempRect.width-(wsRect.width*(Screen.width/1280.0f))) && !(GUIy <= tempRect.y)  && !(GUIy >= tempRect.y+tempRect.height))
	tempTex = (Texture)style.active.background;
		
	if (!(touchPos.x <= tempRect.x+(wsRect.x*(Screen.width/1280.0f))) && !(touchPos.x >= tempRect.x+tempRect.width-(wsRect.width*(Screen.width/1280.0f))) && !(GUIy <= tempRect.y)  && !(GUIy >= tempRect.y+tempRect.height))
	{
	tempTex = (Texture)style.active.background;
	result = true;	
	Input.ResetInputAxes();
	}
	}
	
	GUI.DrawTexture(tempRect, tempTex, ScaleMode.StretchToFill  , true, 0);	
	return result;
}
}
