/*
 * Draws and runs the game-over screen with immediate-mode GUI once the shared static flags show
 * the game has ended and is not paused. Update does one-time setup for each game over: it hides
 * the in-game distance text, builds the score string, and on every third game over switches to a
 * purchase prompt. OnGUI then draws whichever screen the integer menuState selects and moves
 * between screens on button presses. Name entry uses an on-screen keyboard built from
 * DrawKeySymbol, and the postScore coroutine uploads the name and score, then sets menuState to a
 * success or failure screen. Layout is written in 1280x720 design units and scaled by
 * Screen.width/1280 and Screen.height/720.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public partial class UpdateGameOverMenu : MonoBehaviour {
	public UnityEngine.Texture texGameOver;
	public UnityEngine.Texture yourDistance;
	public UnityEngine.Texture texInputError;
	public UnityEngine.Texture texEnterYourName;
	public UnityEngine.Texture texBlack;
	public UnityEngine.Texture texImageFont;
	public UnityEngine.Texture texCaret;
	public UnityEngine.Texture uploadingTex;
	public UnityEngine.Texture uploadingCompleteTex;
	public UnityEngine.Texture uploadingFailedTex;
	public UnityEngine.Texture uploadingIndicatorTex;
	public UnityEngine.GUIStyle restartBTN;
	public UnityEngine.GUIStyle mainmenuBTN;
	public UnityEngine.GUIStyle exitBTN;
	public UnityEngine.GUIStyle backBTN;
	public UnityEngine.GUIStyle okBlueBTN;
	public UnityEngine.GUIStyle okRedBTN;
	public UnityEngine.GUIStyle sendBTN;
	public UnityEngine.GUIStyle inputWindowBTN;
	public UnityEngine.GUIStyle uploadScoreBTN;
	public UnityEngine.Texture menuBackgroundTexture;
	public UnityEngine.Texture fontNumsTex;
	public UnityEngine.Texture numsBGTex;
	public UnityEngine.Texture exitConfirmTexture;
	public UnityEngine.Texture quitToMainMenuConfirmTexture;
	public UnityEngine.Texture freeVersionErrorTex;
	public UnityEngine.Texture buyFullVersionTex;
	public UnityEngine.GUIStyle yesBTN;
	public UnityEngine.GUIStyle noBTN;
	
	private int tempTime=0;
	
	/// <summary>
	/// Stays 0 until Update has done the game-over setup, then becomes 1 so the setup is not
	/// repeated on later frames.
	/// </summary>
	private int flag=0;
	/// <summary>
	/// Picks the screen OnGUI draws: -1 purchase prompt, 0 main game-over panel, 12 confirm return
	/// to menu, 13 confirm quit, 14 name entry, 141 uploading, 142 upload done, 143 upload failed,
	/// 144 version notice shown by the upload button.
	/// </summary>
	private int menuState=0;
	
	/// <summary>
	/// Loaded from PlayerPrefs in Start and edited key by key in DrawKeySymbol, which caps it at 8
	/// characters.
	/// </summary>
	private string stringPlayerName;
	/// <summary>
	/// Written by each PrintNums call and read by the next PrintNums call to centre its digits, so
	/// centring uses the width measured on the previous draw.
	/// </summary>
	private int stringLength;
	
	/// <summary>
	/// Appended to the name and score before hashing in postScore. It is never placed in the
	/// request itself.
	/// </summary>
	private string secretKey = "YOUR_SECRET_KEY";
	private string addScoreUrl = "http://velvavan.com/addscore.php";
	private string highscoreUrl="http://velvavan.com/display.php";
	
	private int uploadWindow=0;
	
	/// <summary>
	/// Spinner angle in degrees. It accumulates while the uploading screen is shown.
	/// </summary>
	private float rotAngle=0;
	
	private string scoresStr;
	
	/// <summary>
	/// Set by the restart button inside OnGUI. Update performs the scene load while it is nonzero.
	/// </summary>
	private int loadLevelFlag=0;
	
	/// <summary>
	/// While nonzero, the name entry screen shows the keyboard in place of the send and back
	/// buttons. The keyboard's "ok" key clears it.
	/// </summary>
	private int showKeyboardFlag=0;
	public UnityEngine.Texture fontBGTexture;
	public UnityEngine.Texture fontTexture;
	public UnityEngine.Texture fontTextureP;
	
	public AudioSource keySound;
	
	/// <summary>
	/// Shared by Button and DrawKeySymbol. A MouseDown inside any of these controls sets it, and
	/// only a MouseUp that finds it set reports a click and clears it. It records that a press
	/// happened, not which control received it.
	/// </summary>
	private int keyPressedFlag=0;
	
	void Start () {
		flag=0;
		menuState=0;
		// PlayerPrefs.GetString returns an empty string when the key has never been saved, so a
		// first-time player starts with an empty name.
		stringPlayerName=PlayerPrefs.GetString("Player_Name");
		loadLevelFlag=0;
	}
	
	void Update () {
		if (StaticVariables.paused==false && StaticVariables.gameOver){
			if (flag==0){
				GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance").SetActive(false);
				// The stored distance is multiplied by 5 for display; a stored 37 gives "185". The
				// product is an int, so Mathf.Ceil leaves it unchanged.
				scoresStr=Mathf.Ceil(PlayerPrefs.GetInt("Statistics_LastDistance")*5).ToString();
				flag=1;
				print("aassadad");
				// The static counter survives across game overs. It goes 1, 2, and on the third
				// game over 3 exceeds 2, resets to 0 and opens the purchase prompt (menuState -1)
				// instead of the main panel.
				AdCounter.msgFullVerCounter++;
				if (AdCounter.msgFullVerCounter>2){
					AdCounter.msgFullVerCounter=0;
					menuState=-1;
				}
			}
			// Checked on every frame while the flag is nonzero, so the load request repeats until
			// the scene actually changes.
			if (loadLevelFlag!=0)
				SceneManager.LoadScene("sceneMain");
			
		}
	}
	
	void OnGUI() {
		if (StaticVariables.paused==false && StaticVariables.gameOver){
			if (flag==0){
				// Covers OnGUI calls that run before Update has done its one-time setup, so
				// scoresStr is already filled on the first draw.
				scoresStr=Mathf.Ceil(PlayerPrefs.GetInt("Statistics_LastDistance")*5).ToString();
			}
			if (menuState==-1){
			  // The prompt is a square with a side of Screen.height minus a tenth, centred
			  // horizontally. At 720 high, tempWidth is 72, so the square is 648 pixels and starts
			  // at y 36.
			  float tempWidth=Screen.height/10f;
				GUI.DrawTexture(new Rect(Screen.width/2-Screen.height/2+tempWidth/2, tempWidth/2, Screen.height-tempWidth, Screen.height-tempWidth), buyFullVersionTex, ScaleMode.StretchToFill); 
				// Yes and no buttons are scaled by height only, so they keep their proportions on
				// any aspect ratio. The wsRect trims 240 design units from the left and right of
				// the hit area.
				if (Button(new Rect(Screen.width/2-560*(Screen.height/720f), Screen.height/2+180*(Screen.height/720f),768*(Screen.height/720f),192*(Screen.height/720f)), yesBTN, new Rect(240, 0, 240, 0))){
					menuState=0;
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.VelvaVan.NeonCity");
				}
				if (Button(new Rect(Screen.width/2-168*(Screen.height/720f), Screen.height/2+180*(Screen.height/720f),768*(Screen.height/720f),192*(Screen.height/720f)), noBTN, new Rect(240, 0, 240, 0))){
				  menuState=0;
				}
			}
			
			if (menuState==0){
				int fontNumSize=128;
				//Background for menu
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuBackgroundTexture, ScaleMode.StretchToFill);
				
				// Strip drawn behind the digits, at the same design y (250) and height as the
				// PrintNums row.
				GUI.DrawTexture(new Rect(0, 250*(Screen.height/720f), Screen.width, fontNumSize*(Screen.height/720f)), numsBGTex, ScaleMode.StretchToFill);
				
				GUI.DrawTexture(new Rect(Screen.width/2 - 447*(Screen.width/1280f), 128*(Screen.width/1280f), 894*(Screen.width/1280f), 128*(Screen.height/720f)), yourDistance, ScaleMode.StretchToFill);
				
				// Subtracting the negative stringLength/2 shifts the start point right. PrintNums
				// draws leftward from that point, so the number ends up roughly centred.
				PrintNums(new Rect(Screen.width/2-stringLength/2, 250*(Screen.height/720f), fontNumSize*(Screen.width/1280f), fontNumSize*(Screen.height/720f)), scoresStr);
				
				// Hit area for restart: on 1280x720 the rect spans x -78 to 434, and insets of 78
				// on each side leave 0 to 356. The scene load itself happens later in Update
				// through loadLevelFlag.
				if (Button(new Rect(-78*(Screen.width/1280f), Screen.height-128*(Screen.height/720f), 512*(Screen.width/1280f), 128*(Screen.height/720f)), restartBTN, new Rect(78, 30, 78, 0))) {
					Time.timeScale=1;
					loadLevelFlag=1;
				}
				if (Button(new Rect(727*(Screen.width/1280f)-256*(Screen.width/1280f), Screen.height-128*(Screen.height/720f), 512*(Screen.width/1280f), 128*(Screen.height/720f)), mainmenuBTN, new Rect(52, 30, 52, 0))) {
					menuState=12;
				}
				if (Button(new Rect(Screen.width-348*(Screen.width/1280f), Screen.height-128*(Screen.height/720f), 512*(Screen.width/1280f), 128*(Screen.height/720f)), exitBTN, new Rect(165, 30, 165, 0))) {
					menuState=13;
				}
				// The upload button is hidden once a successful upload has set uploadScoreFlag to
				// 1 on the completion screen.
				if (StaticVariables.uploadScoreFlag==0){
					if (Button(new Rect(Screen.width/2-320*(Screen.width/1280f), Screen.height-384*(Screen.height/720f), 640*(Screen.width/1280f), 160*(Screen.height/720f)), uploadScoreBTN, new Rect(0, 0, 0, 0))) {
						// Goes to state 144 (the version notice), not directly to name entry.
						menuState=144;
						showKeyboardFlag=1;
					}
				}
			}
			
			if(menuState == 12){
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuBackgroundTexture, ScaleMode.StretchToFill);
				GUI.DrawTexture(NewRect(256, 30, 768, 384), quitToMainMenuConfirmTexture, ScaleMode.ScaleToFit);
				
				if (GUI.Button(NewRect(-64, 400, 768, 192), "", yesBTN)) {
					Time.timeScale=1;
					SceneManager.LoadScene("sceneMenu");
				}
				// Escape cancels the same way as the no button.
				if (GUI.Button(NewRect(576, 400, 768, 192), "", noBTN) || Input.GetKeyDown(KeyCode.Escape)) {
					menuState=0;
				}
			}
			
			if(menuState == 13){
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuBackgroundTexture, ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(Screen.width/2 - 384*(Screen.width/1280f), Screen.height/8, 768*(Screen.width/1280f), 384*(Screen.height/720f)), exitConfirmTexture, ScaleMode.ScaleToFit);
				
				if (GUI.Button(NewRect(-64, 400, 768, 192), "", yesBTN)) {
					Application.Quit();
				}
				if (GUI.Button(NewRect(576, 400, 768, 192), "", noBTN) || Input.GetKeyDown(KeyCode.Escape)) {
					menuState=0;
				}
			}
			
			if (menuState==14){
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuBackgroundTexture, ScaleMode.StretchToFill);
					
				GUI.DrawTexture(new Rect(Screen.width/2-256*(Screen.width/1280f), Screen.height/Screen.height, 512*(Screen.width/1280f), 128*(Screen.height/720f)), texEnterYourName, ScaleMode.ScaleToFit);
				
				int localFontSize=96;
				int localFontWidth=54;
				
				// Tapping the name field brings the keyboard back after it was closed with "ok".
				if (GUI.Button(new Rect(Screen.width/2-192*(Screen.width/1280f), 128*(Screen.height/720f), 384*(Screen.width/1280f), 96*(Screen.height/720f)), "", inputWindowBTN)){
					showKeyboardFlag=1;
				}
				// The name is filtered by checkString and lowercased, because Text looks glyphs up
				// by character code in a table laid out for lowercase letters, digits and a few
				// symbols.
				Text((int)(Screen.width/2-192*(Screen.width/1280f)), (int)(150*(Screen.height/720f)), texImageFont, checkString(stringPlayerName).ToLower(), localFontWidth);
				
				// Best score is scaled by 5, the same factor as the displayed distance.
				PrintNums(new Rect(Screen.width/2-stringLength/2, 230*(Screen.height/720f), localFontSize*(Screen.width/1280f), localFontSize*(Screen.height/720f)), (PlayerPrefs.GetInt("Statistics_BestScore")*5).ToString());
					
				if (showKeyboardFlag!=0){
					DrawKeyboard(fontTexture, fontTextureP, Screen.width/10);
				} else {
					if (GUI.Button(new Rect(Screen.width/2-256*(Screen.width/1280f), Screen.height/2+64*(Screen.height/720f), 512*(Screen.width/1280f), 128*(Screen.height/720f)), "", sendBTN)){
						// Sends playerScore times 5, truncated to int. menuState switches to the
						// spinner at once, and postScore replaces it with 142 or 143 when the
						// request finishes.
						StartCoroutine(postScore(stringPlayerName.ToLower(), (int)(StaticVariables.playerScore*5)));
						PlayerPrefs.SetString("Player_Name", stringPlayerName.ToLower());
						menuState=141;
					}
					if (Button(new Rect(Screen.width/2-256*(Screen.width/1280f), Screen.height/2+160*(Screen.height/720f),512*(Screen.width/1280f),128*(Screen.height/720f)), backBTN, new Rect(155, 40, 155, 40))  || Input.GetKeyDown(KeyCode.Escape)){
						menuState=0;
					}
				}
			}
			
			if (menuState==141){
				GUI.DrawTexture(new Rect(Screen.width/2-256*(Screen.width/1280f), Screen.height/2-256*(Screen.height/720f), 512*(Screen.width/1280f), 512*(Screen.height/720f)), uploadingTex, ScaleMode.StretchToFill);
				Vector2 pivot=new Vector2(Screen.width/2, Screen.height/2+100*(Screen.height/720f));
				// Rotates at 100 degrees per second. RotateAroundPivot changes GUI.matrix, so only
				// drawing that comes after this call in the same OnGUI pass is rotated.
				rotAngle=rotAngle+100*Time.deltaTime;
				GUIUtility.RotateAroundPivot(rotAngle, pivot);
				GUI.DrawTexture(new Rect(pivot.x-48*(Screen.width/1280f), pivot.y-48*(Screen.height/720f), 96*(Screen.width/1280f), 96*(Screen.height/720f)), uploadingIndicatorTex, ScaleMode.StretchToFill);
			}
			
			if (menuState==142){
				GUI.DrawTexture(new Rect(Screen.width/2-256*(Screen.width/1280f), Screen.height/2-256*(Screen.height/720f), 512*(Screen.width/1280f), 512*(Screen.height/720f)), uploadingCompleteTex, ScaleMode.StretchToFill);
				if (GUI.Button(new Rect(Screen.width/2-64*(Screen.width/1280f), Screen.height/2+64*(Screen.height/720f), 128*(Screen.width/1280f), 128*(Screen.height/720f)), "", okBlueBTN)) {
					menuState=0;
					// Saving the flag to PlayerPrefs keeps the upload button hidden in later
					// sessions as well.
					PlayerPrefs.SetInt("Upload_Score_Flag", 1);
					StaticVariables.uploadScoreFlag=1;
				}
			}
			
			if (menuState==143){
				GUI.DrawTexture(new Rect(Screen.width/2-256*(Screen.width/1280f), Screen.height/2-256*(Screen.height/720f), 512*(Screen.width/1280f), 512*(Screen.height/720f)), uploadingFailedTex, ScaleMode.StretchToFill);
				if (GUI.Button(new Rect(Screen.width/2-64*(Screen.width/1280f), Screen.height/2+64*(Screen.height/720f), 128*(Screen.width/1280f), 128*(Screen.height/720f)), "", okRedBTN)) {
					// After a failure the player returns to name entry and can send again.
					menuState=14;
				}
				
			}
			
			if (menuState==144){
				// Drawn as a Screen.height square centred horizontally, e.g. 720x720 starting at x
				// 280 on a 1280x720 screen.
				GUI.DrawTexture(new Rect(Screen.width/2-Screen.height/2, 0, Screen.height, Screen.height), freeVersionErrorTex, ScaleMode.StretchToFill);
				if (Button(new Rect(Screen.width/2-560*(Screen.height/720f), Screen.height/2+180*(Screen.height/720f),768*(Screen.height/720f),192*(Screen.height/720f)), yesBTN, new Rect(240, 0, 240, 0))){
					menuState=0;
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.VelvaVan.NeonCity");
				}
				if (Button(new Rect(Screen.width/2-168*(Screen.height/720f), Screen.height/2+180*(Screen.height/720f),768*(Screen.height/720f),192*(Screen.height/720f)), noBTN, new Rect(240, 0, 240, 0))){
				  menuState=0;
				}
			}
		}
	}
	
	#region Special functions

	/// <summary>
	/// Polls Input directly instead of using GUI events. Input.mousePosition has its origin at the
	/// bottom-left while GUI rects start at the top-left, so the y value is flipped before the hit
	/// test.
	/// </summary>
	public bool ButtonOld(Rect tempRect, GUIStyle style, Rect wsRect) {
		Texture tempTex=style.normal.background;
		bool tempBool=false;
		
		Vector2 mousePos=Input.mousePosition;
		float mouseYPos=Mathf.Abs(mousePos.y-Screen.height);
		
		// wsRect holds insets in design units: x from the left edge, width from the right, y from
		// the top, and height from the bottom.
		if (mousePos.x>tempRect.x+wsRect.x*(Screen.width/1280f) && mousePos.x<tempRect.x+tempRect.width-wsRect.width*(Screen.width/1280f) && mouseYPos>tempRect.y+wsRect.y*(Screen.height/720f) && mouseYPos<tempRect.y+tempRect.height-wsRect.height*(Screen.height/720f))
			if (Input.GetMouseButton(0))
				tempTex=style.active.background;
		
		if (mousePos.x>tempRect.x+wsRect.x*(Screen.width/1280f) && mousePos.x<tempRect.x+tempRect.width-wsRect.width*(Screen.width/1280f) && mouseYPos>tempRect.y+wsRect.y*(Screen.height/720f) && mouseYPos<tempRect.y+tempRect.height-wsRect.height*(Screen.height/720f))
			if (Input.GetMouseButtonUp(0)){
			  
				tempTex=style.active.background;
				tempBool=true;
				// ResetInputAxes clears button state for the rest of the frame, so controls polled
				// after this one do not see the same release.
				Input.ResetInputAxes();
			}
		GUI.DrawTexture(tempRect, tempTex, ScaleMode.StretchToFill);
		
		return tempBool;
	}
	
	/// <summary>
	/// Event-driven button. OnGUI runs once per GUI event, so a press and its release arrive in
	/// separate calls and are linked through keyPressedFlag. Returns true only on the MouseUp call
	/// inside the inset rect after a MouseDown was recorded; the texture is drawn on every call.
	/// </summary>
	public bool Button(Rect tempRect, GUIStyle style, Rect wsRect) {
		Texture tempTex=style.normal.background;
		bool tempBool=false;
		
		Vector2 mousePos=Input.mousePosition;
		float mouseYPos=Mathf.Abs(mousePos.y-Screen.height);
		
		Event e=Event.current;
		
		// Same inset hit test as ButtonOld, with y flipped to GUI space.
		if (mousePos.x>tempRect.x+wsRect.x*(Screen.width/1280f) && mousePos.x<tempRect.x+tempRect.width-wsRect.width*(Screen.width/1280f) && mouseYPos>tempRect.y+wsRect.y*(Screen.height/720f) && mouseYPos<tempRect.y+tempRect.height-wsRect.height*(Screen.height/720f)) {
			if (Input.GetMouseButton(0))
				tempTex=style.active.background;
			// Only left-button mouse events count; layout, repaint and key events skip the click
			// logic.
			if (e.button == 0 && e.isMouse){
				if(Event.current.type == EventType.MouseDown){
					keyPressedFlag=1;
				}
				
				if(Event.current.type == EventType.MouseUp && keyPressedFlag != 0){
					tempTex=style.active.background;
					tempBool=true;
					Input.ResetInputAxes();
					keyPressedFlag=0;
				}
			}
		}
		
		
		
		GUI.DrawTexture(tempRect, tempTex, ScaleMode.StretchToFill);
		
		return tempBool;
	}
	
	/// <summary>
	/// Converts design units to pixels. On a 1920x1080 screen, NewRect(576, 400, 768, 192) gives
	/// (864, 600, 1152, 288).
	/// </summary>
	public Rect NewRect(int x, int y, int width, int height) {
		Rect tempRect;
		tempRect = new Rect(x*(Screen.width/1280f), y*(Screen.height/720f), width*(Screen.width/1280f), height*(Screen.height/720f));
		return tempRect;
	}
	
	//Function for printing nums with customized background
	public void PrintNums(Rect tempRect, string str) {
		// Draws str from its last character to its first, moving left from tempRect.x minus one
		// glyph width. Texture coordinates and advances come from GetSymbolOffset and
		// GetSymbolWidth. Each advance is the symbol width minus 40, scaled by tempRect.width/128.
		int strLength = str.Length;
		int xPosEnd=(int)-tempRect.width;
		int lStep=0;
		
		for (int i=strLength-1; i>-1; i--){
			lStep=lStep+1;
			// Before the 4th, 7th, 10th character from the right, an extra 64-unit gap is added,
			// so digits are grouped in threes. For "1234" the gap falls between "1" and "234".
			if (lStep==4) {
			  xPosEnd=(int)(xPosEnd-64*(tempRect.width/128f));
			  lStep=1;
			}
			GUI.DrawTextureWithTexCoords(new Rect(tempRect.x+xPosEnd, tempRect.y, tempRect.width, tempRect.height), fontNumsTex, GetSymbolOffset(str[i]));
			xPosEnd=(int)(xPosEnd-((GetSymbolWidth(str[i])*(tempRect.width/128f)-40*(tempRect.width/128f))));
		}
		
		// Stores the leftmost extent as a negative offset from tempRect.x, for callers that centre
		// the next draw.
		stringLength=(int)(xPosEnd+64*(tempRect.width/128f));
	}
	
	/// <summary>
	/// Returns the unscaled design-unit width of str, using the same per-character width minus 40
	/// as PrintNums. An extra 64 is added at the 4th, 7th, 10th character and so on.
	/// </summary>
	public int GetStringWidth(string str) {
		int strLength = str.Length;
		int res=default(int);
		
		int lStep=0;
		for (int i=0; i<strLength; i++){
			lStep=lStep+1;
			res=res+(GetSymbolWidth(str[i])-40);
			if (lStep==4) {
				res=res+64;
				lStep=1;
			}
		}
		
		return res;
	}
	
	public IEnumerator postScore(string name, int score) {
		// The hash covers the name and score joined to secretKey, e.g. "bob" and 185 give "bob185"
		// followed by the key, so the receiving side can check the pair with the same key.
		string hash = Md5.Md5Sum(string.Empty+name+score+secretKey);
		// Only the name is URL-escaped. The score is an int and the hash is produced by Md5Sum.
		string highscore_url = addScoreUrl + "?name=" + WWW.EscapeURL(name) + "&score=" +score+ "&hash=" + hash;
		WWW hs_post = new WWW(highscore_url);
		string responseVal = null;
		// Suspends the coroutine until the request completes, whether it succeeds or fails.
		yield return hs_post;
		if (!string.IsNullOrEmpty(hs_post.error)) {
			menuState=143;
		} else {
			responseVal=hs_post.text;
			// Success needs both no transport error and a body starting with "true01" under an
			// ordinal comparison. Any other body, including an empty one, goes to the failure
			// screen.
			if (responseVal != null && responseVal.StartsWith("true01", StringComparison.Ordinal)) {
				menuState=142;
			} else {
				menuState=143;
			}
		}
	}
	
	/// <summary>
	/// Needs a TextMesh on this GameObject. It shows a loading message, then replaces it with the
	/// response body. On error it only logs, and the loading text stays.
	/// </summary>
	public IEnumerator getScores() {
		
		TextMesh tm=(TextMesh)gameObject.GetComponent(typeof(TextMesh));
		tm.text="Loading Scores";
		WWW hs_get = new WWW(highscoreUrl + "?show="+"game");
		yield return hs_get;
		
		if (!string.IsNullOrEmpty(hs_get.error)) {
			print("There was an error getting the high score: " + hs_get.error);
		} else {
			tm.text=hs_get.text;
		}
	}
	
	/// <summary>
	/// Empty input is returned unchanged. Otherwise a string longer than 8 loses its last
	/// character, then the loop checks each position's lowercased character against allowedChars.
	/// Every character that is not found trims one character from the end, e.g. "ab#" becomes "ab".
	/// Original casing is kept, so callers lowercase the result themselves.
	/// </summary>
	public string checkString(string message){
		if (message.Length>0){
			char[] allowedChars="abcdefghijklmnopqrstuvwxyz_1234567890. ".ToCharArray();
			char[] tempMessage=message.ToLower().ToCharArray();
			char tempChar=(char)(short)tempMessage[tempMessage.Length-1];
			
			if (message.Length>0) {
				if (message.Length>8)
					message=message.Substring(0, message.Length-1);
				// message.Length is re-read on every pass, so each trim shortens the loop.
				// tempMessage keeps the untrimmed characters.
				for (int i=0; i<message.Length; i++){
					bool flag=false;
					for (int j=0; j<allowedChars.Length; j++)
						if ((short)tempMessage[i]==(short)allowedChars[j])
							flag=true;
					if (!flag) {
						message=message.Substring(0, message.Length-1);
						print("Error! The line has invalid characters. Use only Latin characters and digits.");
					}
				}
			}
		}
		return message;
	}
	
	public void DrawCaret(Rect rect, Texture tex) {
		// Visible while the sine is positive, so the caret blinks with a period of 2π/8, about
		// 0.79 seconds, on for half of it.
		if (Mathf.Sin(Time.time*8)>0){
			GUI.DrawTexture(rect, tex);
		}
	}
		
	/// <summary>
	/// Each glyph is fSize wide but placed fSize/1.2 apart, so neighbours overlap slightly. With
	/// fontSize 54 on a 1280-wide screen the step is 45 pixels. After the loop, j equals the text
	/// length, so the caret lands just after the last glyph, 10 design units to the left.
	/// </summary>
	public void Text(int xpos, int ypos, Texture imageFont, string txt, int fontSize){
		int textLength=txt.Length;
		float fSize=fontSize*(Screen.width/1280f);
		float fSizeHeight=fontSize*(Screen.height/720f);
		int j=0;
		for (; j<textLength; j++)
			GUI.DrawTextureWithTexCoords(new Rect(j*(fSize/1.2f)+xpos, ypos, fSize, fSizeHeight), imageFont, GetRect((int)txt[j]));
		DrawCaret(new Rect(j*(fSize/1.2f)+xpos-10*(Screen.width/1280f), ypos, fSize, fSizeHeight), texCaret);
	}
	
	/// <summary>
	/// Maps a character code to one cell of an 8x8 grid in the font texture; each cell is 128/1024,
	/// an eighth of the texture. Rows are addressed by negative y offsets in steps of 1/8. Codes
	/// with no case get the (0,0) cell.
	/// </summary>
	public Rect GetRect(int symbolNum){
		Rect tempRect=new Rect(0, 0, 128f/1024f, 128f/1024f);
		switch (symbolNum){
			case 97: tempRect=new Rect(0, -128f/1024f, 128f/1024f, 128f/1024f); break;
			case 98: tempRect=new Rect(128f/1024f, -128f/1024f, 128f/1024f, 128f/1024f); break;
			case 99: tempRect=new Rect(256f/1024f, -128f/1024f, 128f/1024f, 128f/1024f); break;
			case 100: tempRect=new Rect(384f/1024f, -128f/1024f, 128f/1024f, 128f/1024f); break;
			case 101: tempRect=new Rect(512f/1024f, -128f/1024f, 128f/1024f, 128f/1024f); break;
			case 102: tempRect=new Rect(640f/1024f, -128f/1024f, 128f/1024f, 128f/1024f); break;
			case 103: tempRect=new Rect(768f/1024f, -128f/1024f, 128f/1024f, 128f/1024f); break;
			case 104: tempRect=new Rect(896f/1024f, -128f/1024f, 128f/1024f, 128f/1024f); break;
			
			case 105: tempRect=new Rect(0, -256f/1024f, 128f/1024f, 128f/1024f); break;
			case 106: tempRect=new Rect(128f/1024f, -256f/1024f, 128f/1024f, 128f/1024f); break;
			case 107: tempRect=new Rect(256f/1024f, -256f/1024f, 128f/1024f, 128f/1024f); break;
			case 108: tempRect=new Rect(384f/1024f, -256f/1024f, 128f/1024f, 128f/1024f); break;
			case 109: tempRect=new Rect(512f/1024f, -256f/1024f, 128f/1024f, 128f/1024f); break;
			case 110: tempRect=new Rect(640f/1024f, -256f/1024f, 128f/1024f, 128f/1024f); break;
			case 111: tempRect=new Rect(768f/1024f, -256f/1024f, 128f/1024f, 128f/1024f); break;
			case 112: tempRect=new Rect(896f/1024f, -256f/1024f, 128f/1024f, 128f/1024f); break;
			
			case 113: tempRect=new Rect(0, -384f/1024f, 128f/1024f, 128f/1024f); break;
			case 114: tempRect=new Rect(128f/1024f, -384f/1024f, 128f/1024f, 128f/1024f); break;
			case 115: tempRect=new Rect(256f/1024f, -384f/1024f, 128f/1024f, 128f/1024f); break;
			case 116: tempRect=new Rect(384f/1024f, -384f/1024f, 128f/1024f, 128f/1024f); break;
			case 117: tempRect=new Rect(512f/1024f, -384f/1024f, 128f/1024f, 128f/1024f); break;
			case 118: tempRect=new Rect(640f/1024f, -384f/1024f, 128f/1024f, 128f/1024f); break;
			case 119: tempRect=new Rect(768f/1024f, -384f/1024f, 128f/1024f, 128f/1024f); break;
			case 120: tempRect=new Rect(896f/1024f, -384f/1024f, 128f/1024f, 128f/1024f); break;
			
			case 121: tempRect=new Rect(0, -512f/1024f, 128f/1024f, 128f/1024f); break;
			case 122: tempRect=new Rect(128f/1024f, -512f/1024f, 128f/1024f, 128f/1024f); break;
			
			case 49: tempRect=new Rect(256f/1024f, -512f/1024f, 128f/1024f, 128f/1024f); break;	//1
			case 50: tempRect=new Rect(384f/1024f, -512f/1024f, 128f/1024f, 128f/1024f); break;	//2
			case 51: tempRect=new Rect(512f/1024f, -512f/1024f, 128f/1024f, 128f/1024f); break;	//3
			case 52: tempRect=new Rect(640f/1024f, -512f/1024f, 128f/1024f, 128f/1024f); break;	//4
			case 53: tempRect=new Rect(768f/1024f, -512f/1024f, 128f/1024f, 128f/1024f); break;	//5
			case 54: tempRect=new Rect(896f/1024f, -512f/1024f, 128f/1024f, 128f/1024f); break;	//6
			
			case 55: tempRect=new Rect(0, -640f/1024f, 128f/1024f, 128f/1024f); break;							//7
			case 56: tempRect=new Rect(128f/1024f, -640f/1024f, 128f/1024f, 128f/1024f); break;				//8
			case 57: tempRect=new Rect(256f/1024f, -640f/1024f, 128f/1024f, 128f/1024f); break;	//9
			case 48: tempRect=new Rect(384f/1024f, -640f/1024f, 128f/1024f, 128f/1024f); break;		//0
			
			case 43: tempRect=new Rect(512f/1024f, -640f/1024f, 128f/1024f, 128f/1024f); break;	//+
			case 45: tempRect=new Rect(640f/1024f, -640f/1024f, 128f/1024f, 128f/1024f); break;	//-
			case 46: tempRect=new Rect(768f/1024f, -640f/1024f, 128f/1024f, 128f/1024f); break;				//.
			case 33: tempRect=new Rect(896f/1024f, -640f/1024f, 128f/1024f, 128f/1024f); break;	//!
			
			case 63: tempRect=new Rect(0, -768f/1024f, 128f/1024f, 128f/1024f); break;	//?
			case 32: tempRect=new Rect(640f/1024f, -768f/1024f, 128f/1024f, 128f/1024f); break;							//space
			
			default: tempRect=new Rect(0, 0, 128f/1024f, 128f/1024f);  break;
		}
		
		return tempRect;
	}
	
	public void DrawKeyboard(Texture tex, Texture texPressed, float scale){
		// The loop draws the first 27 entries: the letter rows and the dot. The trailing space in
		// this string is drawn separately as the wide bar.
		char[] symbols="qwertyuiopasdfghjklzxcvbnm. ".ToCharArray();
		
		Vector2 drawPos=Vector2.zero;
		Vector2 centerPos=Vector2.zero;
		
		// Key pitch: a tenth of the screen width across and a sixteenth down. On 1280 wide this is
		// 128 by 80, and the scale passed in (128) becomes about 85.3 after the division.
		Vector2 offset=new Vector2(Screen.width/10f, Screen.width/16f);
		
		scale=scale/1.5f;
		
		// Backdrop 4.3 rows tall at the bottom edge, behind the three letter rows and the bottom
		// row with space, backspace and ok.
		GUI.DrawTexture(new Rect(0, Screen.height-offset.y*4.3f, Screen.width, offset.y*4.3f), fontBGTexture, ScaleMode.StretchToFill);
		
		int i;
		for (i=0; i<27; i++){
			// Indices 0 to 9 form the top row, at 4 pitches above the bottom edge. Indices 10 to
			// 18 move down one row with a half-pitch indent, and 19 to 26 move down again with a
			// full-pitch indent.
			centerPos=new Vector2(i*offset.x+ scale/4, Screen.height-offset.y*4f);
			
			if (i>9)
				centerPos=new Vector2((i-10)*offset.x+offset.x/2+ scale/4, centerPos.y+offset.y);
			
			if (i>18)
				centerPos=new Vector2((i-19)*offset.x+offset.x+ scale/4, centerPos.y+offset.y);			
			
			DrawKeySymbol(centerPos, symbols[i].ToString(), tex, texPressed, scale, new Vector2(scale, offset.y));
		}
		
		centerPos=new Vector2((i-19)*offset.x+offset.x+ scale/4, centerPos.y+offset.y);			
		// The bottom row holds space, backspace ("<") and "ok", placed from a quarter of the
		// screen width at offsets of 4.5 and 7 scaled key widths.
		DrawKeySymbol(new Vector2(Screen.width/4f, Screen.height-offset.y), " ", tex, texPressed, scale, new Vector2(scale, offset.y));
		DrawKeySymbol(new Vector2(Screen.width/4f+scale*4+scale/2 , Screen.height-offset.y), "<", tex, texPressed, scale, new Vector2(scale, offset.y));
		DrawKeySymbol(new Vector2(Screen.width/4f+scale*7,Screen.height-offset.y), "ok", tex, texPressed, scale, new Vector2(scale, offset.y));
	}
	
	/// <summary>
	/// Picks the key's cell in the keyboard texture: one cell is 1/8 wide and 0.0918 tall, space
	/// spans 4 cells, and backspace and ok span 2. Drawn width is scale per cell, so space is
	/// 4*scale wide. It handles hover, press and release like Button, sharing keyPressedFlag.
	/// </summary>
	public void DrawKeySymbol(Vector2 pos, string symbol, Texture texNormal, Texture texPressed, float scale, Vector2 offset){
		float symbWidth=128f/1024f;
		float symbHeight=0.0918f;
		
		Rect tempRectTex=new Rect(0, 0, symbWidth, symbHeight);
		
		switch (symbol){
			case "1": tempRectTex=new Rect(0, 896f/1024f, symbWidth, symbHeight); break;
			case "2": tempRectTex=new Rect(128f/1024f, 896f/1024f, symbWidth, symbHeight); break;
			case "3": tempRectTex=new Rect(256f/1024f, 896f/1024f, symbWidth, symbHeight); break;
			case "4": tempRectTex=new Rect(384f/1024f, 896f/1024f, symbWidth, symbHeight); break;
			case "5": tempRectTex=new Rect(512f/1024f, 896f/1024f, symbWidth, symbHeight); break;
			case "6": tempRectTex=new Rect(640f/1024f, 896f/1024f, symbWidth, symbHeight); break;
			case "7": tempRectTex=new Rect(768f/1024f, 896f/1024f, symbWidth, symbHeight); break;
			case "8": tempRectTex=new Rect(896f/1024f, 896f/1024f, symbWidth, symbHeight); break;
			case "9": tempRectTex=new Rect(0, 768f/1024f, symbWidth, symbHeight); break;
			case "0": tempRectTex=new Rect(128f/1024f, 768f/1024f, symbWidth, symbHeight); break;
			
			case "q": tempRectTex=new Rect(0, 640f/1024f, symbWidth, symbHeight); break;
			case "w": tempRectTex=new Rect(128f/1024f, 640f/1024f, symbWidth, symbHeight); break;
			case "e": tempRectTex=new Rect(256f/1024f, 640f/1024f, symbWidth, symbHeight); break;
			case "r": tempRectTex=new Rect(384f/1024f, 640f/1024f, symbWidth, symbHeight); break;
			case "t": tempRectTex=new Rect(512f/1024f, 640f/1024f, symbWidth, symbHeight); break;
			case "y": tempRectTex=new Rect(640f/1024f, 640f/1024f, symbWidth, symbHeight); break;
			case "u": tempRectTex=new Rect(768f/1024f, 640f/1024f, symbWidth, symbHeight); break;
			case "i": tempRectTex=new Rect(896f/1024f, 640f/1024f, symbWidth, symbHeight); break;
			
			case "o": tempRectTex=new Rect(0, 512f/1024f, symbWidth, symbHeight); break;
			case "p": tempRectTex=new Rect(128f/1024f, 512f/1024f, symbWidth, symbHeight); break;
			case "a": tempRectTex=new Rect(256f/1024f, 512f/1024f, symbWidth, symbHeight); break;
			case "s": tempRectTex=new Rect(384f/1024f, 512f/1024f, symbWidth, symbHeight); break;
			case "d": tempRectTex=new Rect(512f/1024f, 512f/1024f, symbWidth, symbHeight); break;
			case "f": tempRectTex=new Rect(640f/1024f, 512f/1024f, symbWidth, symbHeight); break;
			case "g": tempRectTex=new Rect(768f/1024f, 512f/1024f, symbWidth, symbHeight); break;
			case "h": tempRectTex=new Rect(896f/1024f, 512f/1024f, symbWidth, symbHeight); break;
			
			case "j": tempRectTex=new Rect(0, 384f/1024f, symbWidth, symbHeight); break;
			case "k": tempRectTex=new Rect(128f/1024f, 384f/1024f, symbWidth, symbHeight); break;
			case "l": tempRectTex=new Rect(256f/1024f, 384f/1024f, symbWidth, symbHeight); break;
			case "z": tempRectTex=new Rect(384f/1024f, 384f/1024f, symbWidth, symbHeight); break;
			case "x": tempRectTex=new Rect(512f/1024f, 384f/1024f, symbWidth, symbHeight); break;
			case "c": tempRectTex=new Rect(640f/1024f, 384f/1024f, symbWidth, symbHeight); break;
			case "v": tempRectTex=new Rect(768f/1024f, 384f/1024f, symbWidth, symbHeight); break;
			case "b": tempRectTex=new Rect(896f/1024f, 384f/1024f, symbWidth, symbHeight); break;
			
			case "n": tempRectTex=new Rect(0, 256f/1024f, symbWidth, symbHeight); break;
			case "m": tempRectTex=new Rect(128f/1024f, 256f/1024f, symbWidth, symbHeight); break;
			case "-": tempRectTex=new Rect(256f/1024f, 256f/1024f, symbWidth, symbHeight); break;
			case "_": tempRectTex=new Rect(384f/1024f, 256f/1024f, symbWidth, symbHeight); break;
			case ".": tempRectTex=new Rect(512f/1024f, 256f/1024f, symbWidth, symbHeight); break;
			
			case " ": tempRectTex=new Rect(0, 0, symbWidth*4, symbHeight); break;
			case "<": tempRectTex=new Rect(512f/1024f, 0, symbWidth*2, symbHeight); break;
			case "ok": tempRectTex=new Rect(768f/1024f, 0, symbWidth*2, symbHeight); break;
			
			default: tempRectTex=new Rect(0, 0, symbWidth, symbHeight);  break;
		}
		
		Texture tempTex=texNormal;
		
		Vector2 mousePos=new Vector2(Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y-Screen.height));
		Event e=Event.current;
		
		// The hit area extends beyond the drawn key by offset.x/4.2 on each side and offset.y/10
		// above and below, closing the gaps between keys.
		if (mousePos.x>pos.x-offset.x/4.2f && mousePos.x<pos.x+scale*(tempRectTex.width/0.125f)+offset.x/4.2f && mousePos.y>pos.y-offset.y/10f && mousePos.y<pos.y+scale*(tempRectTex.height/0.125f)+offset.y/10f) {
			if (Input.GetMouseButton(0))
				tempTex=texPressed;
			
			if (e.button == 0 && e.isMouse){
				if(Event.current.type == EventType.MouseDown){
					// The key sound plays on press, not on release.
					keySound.GetComponent<AudioSource>().Play();
					keyPressedFlag=1;
				}
				
				if(Event.current.type == EventType.MouseUp && keyPressedFlag != 0){
					// Any key other than backspace and ok is appended as its literal symbol, so
					// the space key adds a space.
					if (symbol!="<" && symbol!="ok")
						stringPlayerName=stringPlayerName+symbol;
					
					if (symbol=="<" && stringPlayerName.Length>0)
						stringPlayerName=stringPlayerName.Substring(0, stringPlayerName.Length-1);
					
					if (symbol=="ok"){
						showKeyboardFlag=0;
					}
					// Applied after every edit: with 8 characters already typed, another letter
					// makes 9 and is cut back to 8, so extra input is dropped.
					if (stringPlayerName.Length>8) 
						stringPlayerName=stringPlayerName.Substring(0, 8);
					
					keyPressedFlag=0;
				}
			}
		}
		
		GUI.DrawTextureWithTexCoords(new Rect(pos.x, pos.y, scale*(tempRectTex.width/0.125f), scale*(tempRectTex.height/0.125f)), tempTex, tempRectTex);
	}
	#endregion
}
