/*
 * Runs the in-game pause menu and its settings screens with Unity's immediate-mode GUI, switching
 * between screens through the integer menuState. Update pauses on Escape by setting
 * StaticVariables.paused, freezing Time.timeScale, hiding the distance text and pausing the main
 * music. Later Escape presses step back through the screens and save any settings page they leave.
 * OnGUI draws only while paused and branches on menuState: the root menu, the options list, audio
 * sliders, control settings, a drag-and-drop layout editor for the jump buttons and bonus hammers,
 * and confirm screens that record play statistics before loading the menu scene or quitting.
 * Working copies of the settings are loaded from PlayerPrefs in Start, changed by the draw
 * helpers, and written back to PlayerPrefs and StaticVariables only when a settings screen is
 * left; layout is given for a 1280x720 reference and scaled to the real screen.
 */
using UnityEngine;

public class UpdateIngameMenu : MonoBehaviour
{
    //================================================================================================
    public GUIStyle resumeBTN;
    public GUIStyle restartBTN;
    public GUIStyle optionsBTN;
    public GUIStyle mainmenuBTN;
    public GUIStyle exitBTN;
    public GUIStyle backBTN;
    public GUIStyle backISBTN;
    public GUIStyle defaultISBTN;

    /// <summary>
    /// Full-screen backdrop, border strip and confirm-screen images. The backdrop and borders are
    /// skipped on the layout screen (state 213), which draws menuInterfaceBGTexture instead.
    /// </summary>
    public Texture menuBackgroundTexture;
    public Texture menuInterfaceBGTexture;
    public Texture menuBorderTexture;
    public Texture exitConfirmTexture;
    public Texture quitToMainMenuConfirmTexture;

    /// <summary>
    /// Confirm buttons, settings-screen buttons and the two arrow styles. The arrows are drawn by
    /// the touch-based Button helper, which reads only their normal and active backgrounds.
    /// </summary>
    public GUIStyle yesBTN;
    public GUIStyle noBTN;
    public GUIStyle audioBTN;
    public GUIStyle controlsBTN;
    public GUIStyle interfaceBTN;
    public GUIStyle arrowRBTN;
    public GUIStyle arrowLBTN;

    public GUIStyle buttonJump;
    public GUIStyle buttonDoubleJump;
    /// <summary>
    /// The two states of the invert-axis toggle, and the hammer strip styles for the vertical and
    /// the horizontal orientation.
    /// </summary>
    public GUIStyle checkBoxDis;
    public GUIStyle checkBoxAct;
    public GUIStyle bonusHammerVer;
    public GUIStyle bonusHammerHor;

    /// <summary>
    /// Labels and track-bar images for the settings screens. Each track bar draws its Act texture
    /// over the filled part and its Dis texture over the rest, both cropped by texture coordinates.
    /// </summary>
    public Texture soundTex;
    public Texture musicTex;
    public Texture audioTrackBarDisTex;
    public Texture audioTrackBarActTex;
    public Texture sensitivityTex;
    public Texture sensitivityTrackBarDisTex;
    public Texture sensitivityTrackBarActTex;
    public Texture invertAxisTex;
    public Texture controllerTex;
    public Texture gsensorTex;
    public Texture touchTex;
    /// <summary>
    /// jumpTex and doubleJumpTex also act as identifiers: DrawButtonSetup compares the texture
    /// reference it is given against these fields to tell which button it is handling.
    /// </summary>
    public Texture jumpTex;
    public Texture doubleJumpTex;
    public Texture jumpTexDis;
    public Texture doubleJumpTexDis;
    //================================================================================================
    public int angleTrack;

    public string stringToEdit = "";

    private GameObject distInfoGO;

    /// <summary>
    /// Scratch values for the statistics written on the two confirm screens.
    /// </summary>
    private int tempTime;
    private int tempBestScore;
    /// <summary>
    /// Screen selector: 0 root pause menu, 21 options list, 211 audio, 212 controls, 213 layout
    /// editor, 31 quit-to-menu confirm, 41 exit confirm. Any other value draws only the backdrop
    /// and borders.
    /// </summary>
    private int menuState;
    /// <summary>
    /// Top of the four-button column, 104 reference pixels scaled by screen height.
    /// </summary>
    private int offset;
    /// <summary>
    /// Side of the square jump buttons and also the smallest allowed distance between their
    /// centers. It is 200 reference pixels scaled by screen width and is set only on the layout
    /// screen.
    /// </summary>
    private int jumpBtnSize;
    /// <summary>
    /// Offset from the finger to the held jump button's center, captured on touch Began so the
    /// button keeps its place under the finger instead of snapping its center to it.
    /// </summary>
    private int jumpBtnOffX;
    private int jumpBtnOffY;
    /// <summary>
    /// Offset from the finger to the hammer strip's top-left corner, captured when a drag starts.
    /// </summary>
    private int bonusHammerOffX;
    private int bonusHammerOffY;

    /// <summary>
    /// 1 while a touch that began on the hammer strip is dragging it, cleared when the touch ends.
    /// </summary>
    private int moveBonusHammerFlag;

    /// <summary>
    /// Per-pass change of the first touch position and the position it was measured from, updated
    /// on the layout screen.
    /// </summary>
    private Vector2 deltaTouchPos;
    private Vector2 oldTouchPos;
    private Vector2 vec2temp;
    /// <summary>
    /// GUI-space point where the hammer drag began. A release within 5 pixels of it counts as a tap
    /// that flips the strip's orientation.
    /// </summary>
    private Vector2 bonusHammerDeltaMove;

    /// <summary>
    /// Working values of the 8-step sliders, kept as floats because Mathf.Ceil produces them and
    /// the draw code divides them by 8. Sound and music can reach 0 through the zone left of the
    /// bar; they are cast to int when saved.
    /// </summary>
    private float coofSndTB;
    private float coofMusTB;
    private float coofSensTB;

    /// <summary>
    /// Working value, 0 or 1, flipped by DrawCheckBox.
    /// </summary>
    private int inverseControlCB; // Инвертирование вертикальной оси
    /// <summary>
    /// Working value, clamped to 0 or 1 by DrawChangeBox, where 0 shows gsensorTex and 1 shows
    /// touchTex.
    /// </summary>
    private int controlTypeCB; // Тип управления (гиро-/ тач)

    /// <summary>
    /// 0 draws the hammer strip horizontal (288x96 reference pixels), 1 vertical (96x288); a tap on
    /// the strip switches it.
    /// </summary>
    private int bonusHammerVerFlag;

    /// <summary>
    /// Set to 0 while a jump button is held so DrawHammers ignores the touch, and back to 1 when
    /// the touch ends.
    /// </summary>
    private int hammerDrawEnabled;
    /// <summary>
    /// Set to 0 during any drag on the layout screen so the Default and Back buttons are drawn as
    /// plain textures that cannot be pressed.
    /// </summary>
    private int defaultnbackDrawEnabled;
    /// <summary>
    /// Top-left corner of the hammer strip in GUI pixels, with the origin at the top of the screen.
    /// </summary>
    private int xBH;
    private int yBH;
    /// <summary>
    /// Centers of the jump and double-jump buttons in GUI pixels.
    /// </summary>
    private int xJ;
    private int yJ;
    private int xDJ;
    private int yDJ;
    private int currentInterfaceBTN; // Старый хардкоддерский метод определения физической кнопки тоже выучил... (0=нет; 1=прыжок; 2=двойной прыжок)

    /// <summary>
    /// Alpha of the info banner on the controls screen. An arrow press sets it to 1; once 5 seconds
    /// have passed it is recomputed each pass so it fades to 0 during the sixth second.
    /// </summary>
    private float controlTypeInfoA;
    private Texture controlTypeInfoTex;
    /// <summary>
    /// Time.realtimeSinceStartup at the last arrow press. Real time is used because timeScale is 0
    /// while the menu is open, which would stop scaled time.
    /// </summary>
    private float controlTypeInfoTimer;

    /// <summary>
    /// Banner shown after the right arrow (touchTex side) and after the left arrow respectively.
    /// </summary>
    public Texture infoTouchTex;
    public Texture infoButtonsTex;

    public virtual void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so on first run every
        // slider, flag and coordinate starts at 0 until a settings page is left once.
        coofSndTB = PlayerPrefs.GetInt("Options_Audio_volumeSound");
        coofMusTB = PlayerPrefs.GetInt("Options_Audio_volumeMusic");
        coofSensTB = PlayerPrefs.GetInt("Options_Controls_SensivityValue");
        inverseControlCB = PlayerPrefs.GetInt("Options_Controls_InvertAxisValue");
        controlTypeCB = PlayerPrefs.GetInt("Options_Controls_ControlTypeValue");
        xJ = PlayerPrefs.GetInt("Options_Controls_JumpBtnCoordX");
        yJ = PlayerPrefs.GetInt("Options_Controls_JumpBtnCoordY");
        xDJ = PlayerPrefs.GetInt("Options_Controls_DoubleJumpBtnCoordX");
        yDJ = PlayerPrefs.GetInt("Options_Controls_DoubleJumpBtnCoordY");
        xBH = PlayerPrefs.GetInt("Options_Controls_BonusHammerCoordX");
        yBH = PlayerPrefs.GetInt("Options_Controls_BonusHammerCoordY");
        bonusHammerVerFlag = PlayerPrefs.GetInt("Options_Controls_BonusHammerVector");
        // No jump button is held at start, and both flags that block the hammer and the
        // Default/Back buttons are open.
        currentInterfaceBTN = 0;
        hammerDrawEnabled = 1;
        defaultnbackDrawEnabled = 1;

        // The distance text is found by its hierarchy path. Update and OnGUI call SetActive on it,
        // so if the path finds nothing those calls throw a NullReferenceException.
        distInfoGO = GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance");

        menuState = 0;
    }

    public virtual void Update()
    {
        // Escape is ignored while StaticVariables.gameOver or preGameOver is set; otherwise the
        // first press pauses and later presses step back one screen.
        if (!StaticVariables.gameOver && !StaticVariables.preGameOver && (Input.GetKeyDown (KeyCode.Escape))) {
            if (!StaticVariables.paused)
            {
                StaticVariables.paused = true;
                // timeScale 0 freezes time-scaled gameplay, while OnGUI keeps running and keeps
                // reading input for the menu.
                Time.timeScale = 0.0f;
                distInfoGO.SetActive(false);
                // Pausing always opens the root screen, whatever screen was shown last.
                menuState = 0;
                PauseMusic();
            } else
            {
                // The checks below run one after another on the same menuState. Because 21 is
                // tested before 211, 212 and 213, leaving a subpage lands on 21 and stops there
                // instead of falling through to the root in the same press.
                if (menuState == 0)
                {
                    StaticVariables.paused = false;
                    Time.timeScale = 1.0f;
                    distInfoGO.SetActive(true);
                    UnPauseMusic();
                }
                if (menuState == 21)
                {
                    menuState = 0;
                }
                // Leaving the audio page with Escape saves the same things its Back button saves:
                // PlayerPrefs, the StaticVariables copy and the live AudioSource volumes.
                if (menuState == 211) {
                    menuState = 21;
                    PlayerPrefs.SetInt("Options_Audio_volumeSound", (int)coofSndTB);
                    StaticVariables.soundVolume = (int)coofSndTB;
                    SetupSoundVolume((int)coofSndTB);
                    PlayerPrefs.SetInt("Options_Audio_volumeMusic", (int)coofMusTB);
                    StaticVariables.musicVolume = (int)coofMusTB;
                    SetupMusicVolume((int)coofMusTB);
                }
                // Leaving the controls page with Escape commits sensitivity, axis inversion and
                // control type, the same as its Back button.
                if (menuState == 212) {
                    menuState = 21;
                    PlayerPrefs.SetInt("Options_Controls_SensivityValue", (int)coofSensTB);
                    StaticVariables.SensivityValue = (int)coofSensTB;
                    PlayerPrefs.SetInt("Options_Controls_InvertAxisValue", inverseControlCB);
                    StaticVariables.InvertAxisCBValue = inverseControlCB;
                    PlayerPrefs.SetInt("Options_Controls_ControlTypeValue", controlTypeCB);
                    StaticVariables.ControlTypeValue = controlTypeCB;
                }
                // Leaving the layout editor hides the distance text again, since entering it
                // turned the text on, and commits the button and hammer positions and the hammer
                // orientation.
                if (menuState == 213) {
                    menuState = 21;
                    distInfoGO.SetActive(false);
                    PlayerPrefs.SetInt("Options_Controls_JumpBtnCoordX", xJ);
                    StaticVariables.buttonJumpPos.x = xJ;
                    PlayerPrefs.SetInt("Options_Controls_JumpBtnCoordY", yJ);
                    StaticVariables.buttonJumpPos.y = yJ;
                    PlayerPrefs.SetInt("Options_Controls_DoubleJumpBtnCoordX", xDJ);
                    StaticVariables.buttonDoubleJumpPos.x = xDJ;
                    PlayerPrefs.SetInt("Options_Controls_DoubleJumpBtnCoordY", yDJ);
                    StaticVariables.buttonDoubleJumpPos.y = yDJ;
                    PlayerPrefs.SetInt("Options_Controls_BonusHammerCoordX", xBH);
                    StaticVariables.hammersPos.x = xBH;
                    PlayerPrefs.SetInt("Options_Controls_BonusHammerCoordY", yBH);
                    StaticVariables.hammersPos.y = yBH;
                    PlayerPrefs.SetInt("Options_Controls_BonusHammerVector", bonusHammerVerFlag);
                    StaticVariables.hammersVector = bonusHammerVerFlag;
                }
                // From the exit confirm Escape returns to the root. The quit-to-menu confirm (31)
                // has no branch here; OnGUI handles Escape for it.
                if (menuState == 41) {
                    menuState = 0;
                }
            }
        }
    }

    public virtual void OnPaused()
    {
    }

    /// <summary>
    /// The screen blocks are separate ifs in a fixed order, so a button that changes menuState can
    /// let a later block draw in the same call; pressing Options on the root, for example, also
    /// draws the options list in that call.
    /// </summary>
    public virtual void OnGUI()
    {
        if ((StaticVariables.paused))
        {
            if (menuState != 213)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuBackgroundTexture, ScaleMode.StretchToFill);
                // Top border strip, 64 pixels tall and not scaled.
                GUI.DrawTexture(new Rect(0, 0, Screen.width, 64), menuBorderTexture, ScaleMode.StretchToFill);
                // The bottom strip uses a negative height so it extends 64 pixels upward from the
                // bottom edge.
                GUI.DrawTexture(new Rect(0, Screen.height, Screen.width, -64), menuBorderTexture, ScaleMode.StretchToFill);
            }
            if (menuState == 0)
            {
                // Example at 1920x1080, where both scale factors are 1.5: offset 156, buttons
                // 768x192 at x 576, rows at y 156, 348, 540 and 732.
                offset = (int)(104 * (Screen.height / 720f));
                if (GUI.Button(new Rect(Screen.width / 2 - 256 * (Screen.width / 1280f), 0 + offset, 512 * (Screen.width / 1280f), 128 * (Screen.height / 720f)), "", resumeBTN))
                {
                    // Resume undoes each step that Update took when pausing.
                    StaticVariables.paused = false;
                    Time.timeScale = 1.0f;
                    distInfoGO.SetActive(true);
                    UnPauseMusic();
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 256 * (Screen.width / 1280f), 128 * (Screen.height / 720f) * 1 + offset, 512 * (Screen.width / 1280f), 128 * (Screen.height / 720f)), "", optionsBTN))
                {
                    menuState = 21;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 256 * (Screen.width / 1280f), 128 * (Screen.height / 720f) * 2 + offset, 512 * (Screen.width / 1280f), 128 * (Screen.height / 720f)), "", mainmenuBTN))
                {
                    // Main Menu and Exit do not act at once; they open confirm screens 31 and 41.
                    menuState = 31;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 256 * (Screen.width / 1280f), 128 * (Screen.height / 720f) * 3 + offset, 512 * (Screen.width / 1280f), 128 * (Screen.height / 720f)), "", exitBTN))
                {
                    menuState = 41;
                }
            }
            if (menuState == 21)
            {
                offset = (int)(104 * (Screen.height / 720f));
                if (GUI.Button(new Rect(Screen.width / 2 - 256 * (Screen.width / 1280f), 0 + offset, 512 * (Screen.width / 1280f), 128 * (Screen.height / 720f)), "", audioBTN))
                {
                    menuState = 211;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 256 * (Screen.width / 1280f), 128 * (Screen.height / 720f) * 1 + offset, 512 * (Screen.width / 1280f), 128 * (Screen.height / 720f)), "", controlsBTN))
                {
                    menuState = 212;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 256 * (Screen.width / 1280f), 128 * (Screen.height / 720f) * 2 + offset, 512 * (Screen.width / 1280f), 128 * (Screen.height / 720f)), "", interfaceBTN))
                {
                    // The distance text is shown while the layout editor is open and hidden again
                    // when it is left.
                    menuState = 213;
                    distInfoGO.SetActive(true);
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 256 * (Screen.width / 1280f), 128 * (Screen.height / 720f) * 3 + offset, 512 * (Screen.width / 1280f), 128 * (Screen.height / 720f)), "", backBTN))
                {
                    menuState = 0;
                }
            }
            if (menuState == 31)
            {
                // NewRect scales the reference coordinates, so the confirm image keeps its place
                // on any resolution.
                GUI.DrawTexture(NewRect(256, 30, 768, 384), quitToMainMenuConfirmTexture, ScaleMode.ScaleToFit);
                // Yes and No are 768x192 reference pixels; Yes starts at x -64, so its left edge
                // lies past the screen edge.
                if (GUI.Button(NewRect(-64, 400, 768, 192), "", yesBTN))
                {
                    // timeScale is global and carries over to the next scene, so it is set back to
                    // 1 before the menu scene loads.
                    Time.timeScale = 1f;

                    // Statistics are saved before leaving. A higher score replaces the best and
                    // sets Upload_Score_Flag to 0, the score becomes the last distance, and
                    // seconds since level load update the longest, last and total play times, with
                    // fractions cut off by the int casts.
                    tempBestScore = PlayerPrefs.GetInt("Statistics_BestScore");
                    if (StaticVariables.playerScore > tempBestScore)
                    {
                        PlayerPrefs.SetInt("Statistics_BestScore", (int)StaticVariables.playerScore);
                        PlayerPrefs.SetInt("Upload_Score_Flag", 0);
                    }

                    PlayerPrefs.SetInt("Statistics_LastDistance", (int)StaticVariables.playerScore);
                    if (Time.timeSinceLevelLoad > PlayerPrefs.GetInt("Statistics_LongestPlayTime"))
                    {
                        PlayerPrefs.SetInt("Statistics_LongestPlayTime", (int)Time.timeSinceLevelLoad);
                    }
                    PlayerPrefs.SetInt("Statistics_LastPlayTime", (int)Time.timeSinceLevelLoad);
                    // Example: a saved total of 1000 and 61.7 seconds in this level gives 1061.
                    tempTime = (int)(PlayerPrefs.GetInt("Statistics_TotalPlayTime") + Time.timeSinceLevelLoad);
                    PlayerPrefs.SetInt("Statistics_TotalPlayTime", tempTime);
                    UnityEngine.SceneManagement.SceneManager.LoadScene("sceneMenu");
                }
                // Escape also counts as No here, because Update has no branch for state 31.
                if (GUI.Button(NewRect(576, 400, 768, 192), "", noBTN) || Input.GetKeyDown (KeyCode.Escape))
                {
                    menuState = 0;
                }
            }
            if (menuState == 211)
            {
                offset = (int)(104 * (Screen.height / 720f));
                GUI.DrawTexture(NewRect(0, 168, 512, 128), soundTex, ScaleMode.StretchToFill);
                GUI.DrawTexture(NewRect(0, 296, 512, 128), musicTex, ScaleMode.StretchToFill);
                // The slider rows sit at reference y 168 and 296, to the right of their labels,
                // and each 512-wide bar is split into 8 steps.
                DrawTrackBarSnd(NewRect(640, 168, 512, 128));
                DrawTrackBarMus(NewRect(640, 296, 512, 128));
                // Back commits both volumes to PlayerPrefs and StaticVariables and applies them to
                // the AudioSources at once.
                if (GUI.Button(NewRect(384, 488, 512, 128), "", backBTN))
                {
                    menuState = 21;
                    PlayerPrefs.SetInt("Options_Audio_volumeSound", (int)coofSndTB);
                    StaticVariables.soundVolume = (int)coofSndTB;
                    SetupSoundVolume((int)coofSndTB);
                    PlayerPrefs.SetInt("Options_Audio_volumeMusic", (int)coofMusTB);
                    StaticVariables.musicVolume = (int)coofMusTB;
                    SetupMusicVolume((int)coofMusTB);
                }
            }
            if (menuState == 212)
            {
                offset = (int)(104 * (Screen.height / 720f));
                GUI.DrawTexture(NewRect(0, 72, 512, 128), sensitivityTex, ScaleMode.StretchToFill);
                GUI.DrawTexture(NewRect(0, 200, 512, 128), invertAxisTex, ScaleMode.StretchToFill);
                GUI.DrawTexture(NewRect(0, 328, 512, 128), controllerTex, ScaleMode.StretchToFill);
                DrawTrackSensitivity(NewRect(640, 72, 512, 128));
                // The invert-axis checkbox is drawn only while StaticVariables.ABRCIsNow is false;
                // inverseControlCB is still saved either way.
                if (!StaticVariables.ABRCIsNow)
                {
                    DrawCheckBox(NewRect(600, 168, 192, 192));
                }
                // This rect is given in reference units; DrawChangeBox scales it through NewRect
                // itself.
                DrawChangeBox(new Rect(640, 328, 512, 128));
                // After 5 seconds the alpha becomes 6 minus the elapsed time: 5.5 seconds gives
                // 0.5, 6 gives 0, and later values are below 0. Before 5 seconds the 1 set by the
                // arrow press stays.
                if ((Time.realtimeSinceStartup - controlTypeInfoTimer) > 5)
                {
                    controlTypeInfoA = (controlTypeInfoTimer - Time.realtimeSinceStartup) + 6;
                }
                float a = controlTypeInfoA;
                // GUI.color tints everything drawn after it, so the fading alpha is applied for
                // the banner only and reset to 1 below, before the Back button.
                Color tempColor = GUI.color;
                tempColor.a = a;
                GUI.color = tempColor;
                // No banner is shown until an arrow has set controlTypeInfoTex. Clicking the
                // banner moves the timer to -6, so the elapsed time is always above 5 and the
                // computed alpha stays at or below 0.
                if ((controlTypeInfoTex != null) && (DrawBanner(NewRect(640, 200, 512, 128), controlTypeInfoTex)))
                {
                    controlTypeInfoTimer = -6;
                    controlTypeInfoA = 0;
                }
                a = 1;
                tempColor = GUI.color;
                tempColor.a = a;
                GUI.color = tempColor;
                if (GUI.Button(NewRect(384, 488, 512, 128), "", backBTN))
                {
                    menuState = 21;
                    PlayerPrefs.SetInt("Options_Controls_SensivityValue", (int)coofSensTB);
                    StaticVariables.SensivityValue = (int)coofSensTB;
                    PlayerPrefs.SetInt("Options_Controls_InvertAxisValue", inverseControlCB);
                    StaticVariables.InvertAxisCBValue = inverseControlCB;
                    PlayerPrefs.SetInt("Options_Controls_ControlTypeValue", controlTypeCB);
                    StaticVariables.ControlTypeValue = controlTypeCB;
                }
            }
            if (menuState == 213)
            {
                // This screen draws its own background in place of the pause backdrop and shows
                // the controls at their working positions so they can be dragged.
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuInterfaceBGTexture, ScaleMode.StretchToFill);
                offset = (int)(104 * (Screen.height / 720f));
                if (Input.touchCount > 0)
                {
                    deltaTouchPos = Input.GetTouch(0).position - oldTouchPos;
                    oldTouchPos = Input.GetTouch(0).position;
                }
                // The jump buttons are shown only when StaticVariables.ControlTypeValue is 0. That
                // is the value last committed from the controls page, not the working
                // controlTypeCB.
                if (StaticVariables.ControlTypeValue == 0)
                {
                    // Example: 200 at 1280 wide, 300 at 1920 wide.
                    jumpBtnSize = (int)(200 * (Screen.width / 1280f));
                    // Each call may move either button's center, so the double-jump call already
                    // sees any change the jump call made to xJ and yJ in this pass.
                    DrawButtonSetup((int)xJ, (int)yJ, jumpTexDis, jumpTex);
                    DrawButtonSetup((int)xDJ, (int)yDJ, doubleJumpTexDis, doubleJumpTex);
                }
                // The hammers are drawn after the buttons, so they appear on top where the two
                // overlap.
                DrawHammers();
                if (defaultnbackDrawEnabled == 1)
                {
                    if (GUI.Button(NewRect(384, 360, 512, 128), "", defaultISBTN))
                    {
                        // Default layout, traced at 1280x720 (scale 1): the offset is sqrt(200²/2)
                        // + 100 = 241.4, cut to 241. That gives jump (1039, 620) and double-jump
                        // (1180, 479), about 199 apart, one button size. The hammer goes vertical
                        // at (0, 140). The y values of the jump buttons are scaled by width like
                        // the button size.
                        int buttonHypotenuse = (int)(Mathf.Sqrt(Mathf.Pow(200 * (Screen.width / 1280f), 2)/2)+(100*(Screen.width / 1280f)));
                        xJ = Screen.width - buttonHypotenuse;
                        yJ = (int)(Screen.height - (100 * (Screen.width / 1280f)));
                        xDJ = (int)(Screen.width - (100 * (Screen.width / 1280f)));
                        yDJ = Screen.height - buttonHypotenuse;
                        bonusHammerVerFlag = 1;
                        xBH = 0;
                        yBH = (int)(140 * (Screen.height / 720f));
                    }
                    // Back commits all positions and the hammer orientation to PlayerPrefs and
                    // StaticVariables, and hides the distance text again.
                    if (GUI.Button(NewRect(384, 488, 512, 128), "", backISBTN))
                    {
                        menuState = 21;
                        distInfoGO.SetActive(false);
                        PlayerPrefs.SetInt("Options_Controls_JumpBtnCoordX", xJ);
                        StaticVariables.buttonJumpPos.x = xJ;
                        PlayerPrefs.SetInt("Options_Controls_JumpBtnCoordY", yJ);
                        StaticVariables.buttonJumpPos.y = yJ;
                        PlayerPrefs.SetInt("Options_Controls_DoubleJumpBtnCoordX", xDJ);
                        StaticVariables.buttonDoubleJumpPos.x = xDJ;
                        PlayerPrefs.SetInt("Options_Controls_DoubleJumpBtnCoordY", yDJ);
                        StaticVariables.buttonDoubleJumpPos.y = yDJ;
                        PlayerPrefs.SetInt("Options_Controls_BonusHammerCoordX", xBH);
                        StaticVariables.hammersPos.x = xBH;
                        PlayerPrefs.SetInt("Options_Controls_BonusHammerCoordY", yBH);
                        StaticVariables.hammersPos.y = yBH;
                        PlayerPrefs.SetInt("Options_Controls_BonusHammerVector", bonusHammerVerFlag);
                        StaticVariables.hammersVector = bonusHammerVerFlag;
                    }
                }
                if (defaultnbackDrawEnabled == 0)
                {
                    // While a drag is under way the two buttons are drawn only as their normal
                    // background textures, so the dragging finger cannot press them.
                    GUI.DrawTexture(NewRect(384, 360, 512, 128), defaultISBTN.normal.background, ScaleMode.StretchToFill);
                    GUI.DrawTexture(NewRect(384, 488, 512, 128), backISBTN.normal.background, ScaleMode.StretchToFill);
                }
            }
            if (menuState == 41)
            {
                // The exit image is centered horizontally and placed one eighth of the screen
                // height from the top.
                GUI.DrawTexture(new Rect(Screen.width / 2 - 384 * (Screen.width / 1280f), Screen.height / 8, 768 * (Screen.width / 1280f), 384 * (Screen.height / 720f)), exitConfirmTexture, ScaleMode.ScaleToFit);
                if (GUI.Button(NewRect(-64, 400, 768, 192), "", yesBTN))
                {
                    // The same statistics as on the quit-to-menu path are saved before the
                    // application quits.
                    tempBestScore = PlayerPrefs.GetInt("Statistics_BestScore");
                    if (StaticVariables.playerScore > tempBestScore)
                    {
                        PlayerPrefs.SetInt("Statistics_BestScore", (int)StaticVariables.playerScore);
                        PlayerPrefs.SetInt("Upload_Score_Flag", 0);
                    }

                    PlayerPrefs.SetInt("Statistics_LastDistance", (int)StaticVariables.playerScore);
                    if (Time.timeSinceLevelLoad > PlayerPrefs.GetInt("Statistics_LongestPlayTime"))
                    {
                        PlayerPrefs.SetInt("Statistics_LongestPlayTime", (int)Time.timeSinceLevelLoad);
                    }
                    PlayerPrefs.SetInt("Statistics_LastPlayTime", (int)Time.timeSinceLevelLoad);
                    tempTime = (int)(PlayerPrefs.GetInt("Statistics_TotalPlayTime") + Time.timeSinceLevelLoad);
                    PlayerPrefs.SetInt("Statistics_TotalPlayTime", tempTime);
                    // Application.Quit has no effect when running in the Unity editor.
                    Application.Quit();
                }
                if (GUI.Button(NewRect(576, 400, 768, 192), "", noBTN))
                {
                    menuState = 0;
                }
            }
        }
    }

    /// <summary>
    /// Draws the bonus-hammer strip on the layout screen. The first touch can drag it, or a tap can
    /// switch it between horizontal and vertical.
    /// </summary>
    public virtual void DrawHammers()
    {
        Rect tempRect = new Rect();
        Vector2 t = new Vector2();
        float tempY = 0;
        // Touch y counts up from the bottom and GUI y down from the top, and |t.y - height|
        // converts between them: on a 720-high screen touch y 620 becomes 100. With no touch, or
        // while a jump button is held, t stays (0, 0).
        if ((Input.touchCount > 0) && (hammerDrawEnabled == 1))
        {
            t = Input.GetTouch(0).position;
            tempY = Mathf.Abs(t.y - Screen.height);
        }
        if (bonusHammerVerFlag == 0)
        {
            // Both sides are scaled by screen width, so the strip keeps its proportions on any
            // aspect ratio.
            tempRect = new Rect(xBH, yBH, 72 * 4 * (Screen.width / 1280f), 24 * 4 * (Screen.width / 1280f));//Меняем размер тачбокса
            if ((Input.touchCount > 0) && (hammerDrawEnabled == 1))
            {
                if (((t.x > tempRect.x) && (t.x < tempRect.x + tempRect.width)) && ((tempY > tempRect.y) && (tempY < tempRect.y + tempRect.height)))
                {
                    // Only a touch that begins inside the strip starts a drag; the offset from
                    // finger to corner is kept so the strip moves with the finger.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        moveBonusHammerFlag = 1;
                        bonusHammerOffX = (int)(tempRect.x - t.x);
                        bonusHammerOffY = (int)(tempRect.y - tempY);
                        bonusHammerDeltaMove = new Vector2(t.x, tempY);
                        defaultnbackDrawEnabled = 0;
                    }
                }
                // A release anywhere ends the drag and brings back the Default and Back buttons.
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    moveBonusHammerFlag = 0;
                    defaultnbackDrawEnabled = 1;
                }
            }
            if (moveBonusHammerFlag == 1)
            {
                // The drawn rect and the stored corner both follow the finger plus the captured
                // offset.
                tempRect.x = t.x + bonusHammerOffX;
                tempRect.y = tempY + bonusHammerOffY;
                xBH = (int)(t.x + bonusHammerOffX);
                yBH = (int)(tempY + bonusHammerOffY);
            }
            // Clamping keeps the whole strip on screen. xBH and yBH are clamped with the rect so
            // the saved value matches what is drawn.
            if (tempRect.x < 0)
            {
                tempRect.x = 0;
                xBH = (int)0;
            }
            if (tempRect.x + tempRect.width > Screen.width)
            {
                tempRect.x = Screen.width - tempRect.width;
                xBH = (int)(Screen.width - tempRect.width);
            }
            if (tempRect.y < 0)
            {
                tempRect.y = 0;
                yBH = (int)0;
            }
            if (tempRect.y + tempRect.height > Screen.height)
            {
                tempRect.y = Screen.height - tempRect.height;
                yBH = (int)(Screen.height - tempRect.height);
            }
            // GUI.Button reports a click on release, which also happens at the end of a drag over
            // the strip; the distance test keeps only short taps.
            if (GUI.Button(tempRect, "", bonusHammerHor))
            {
                if (Vector2.Distance(bonusHammerDeltaMove, new Vector2(t.x, tempY)) < 5)
                {
                    // Switching to vertical places the strip around the touch: at scale 1 a tap at
                    // (600, 300) gives xBH 557 and yBH 108. The vertical block below is a separate
                    // if, so it also runs in this same call.
                    bonusHammerVerFlag = 1;
                    xBH = (int)(t.x - ((128 * (Screen.width / 1280f)) / 3));
                    yBH = (int)(tempY - ((384 * (Screen.width / 1280f)) / 2));
                }
            }
        }
        if (bonusHammerVerFlag == 1)
        {
            // Vertical strip: 96x288 reference pixels, again both scaled by screen width.
            tempRect = new Rect(xBH, yBH, 24 * 4 * (Screen.width / 1280f), 72 * 4 * (Screen.width / 1280f));//Меняем размер тачбокса
            if ((Input.touchCount > 0) && (hammerDrawEnabled == 1))
            {
                if (((t.x > tempRect.x) && (t.x < tempRect.x + tempRect.width)) && ((tempY > tempRect.y) && (tempY < tempRect.y + tempRect.height)))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        moveBonusHammerFlag = 1;
                        bonusHammerOffX = (int)(tempRect.x - t.x);
                        bonusHammerOffY = (int)(tempRect.y - tempY);
                        bonusHammerDeltaMove = new Vector2(t.x, tempY);
                        defaultnbackDrawEnabled = 0;
                    }
                }
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    moveBonusHammerFlag = 0;
                    defaultnbackDrawEnabled = 1;
                }
            }
            if (moveBonusHammerFlag == 1)
            {
                tempRect.x = t.x + bonusHammerOffX;
                tempRect.y = tempY + bonusHammerOffY;
                xBH = (int)(t.x + bonusHammerOffX);
                yBH = (int)(tempY + bonusHammerOffY);
            }
            if (tempRect.x < 0)
            {
                tempRect.x = 0;
                xBH = (int)0;
            }
            if (tempRect.x + tempRect.width > Screen.width)
            {
                tempRect.x = Screen.width - tempRect.width;
                xBH = (int)(Screen.width - tempRect.width);
            }
            if (tempRect.y < 0)
            {
                tempRect.y = 0;
                yBH = (int)0;
            }
            if (tempRect.y + tempRect.height > Screen.height)
            {
                tempRect.y = Screen.height - tempRect.height;
                yBH = (int)(Screen.height - tempRect.height);
            }
            if (GUI.Button(tempRect, "", bonusHammerVer))
            {
                if (Vector2.Distance(bonusHammerDeltaMove, new Vector2(t.x, tempY)) < 5) 
                {
                    // Switching back to horizontal places the strip around the touch the other
                    // way, offset 384/2 across and 128/3 down.
                    bonusHammerVerFlag = 0;
                    xBH = (int)(t.x - ((384 * (Screen.width / 1280f)) / 2));
                    yBH = (int)(tempY - ((128 * (Screen.width / 1280f)) / 3));
                }
            }
        }
    }

    /// <summary>
    /// Draws one jump button centered on (xPos, yPos) and handles dragging it. tex0 is the idle
    /// image and tex the held image; tex also tells the method which button it is, by reference
    /// comparison with jumpTex and doubleJumpTex.
    /// </summary>
    public virtual void DrawButtonSetup(int xPos, int yPos, Texture tex0, Texture tex)
    {
        int tempX = 0;
        int tempY = 0;
        float angleJs = 0;
        float xJs = 0;
        float yJs = 0;
        float tempXs = 0;
        float tempYs = 0;
        float HypotenusaJs = 0;
        Vector2 t = new Vector2();
        int ty = 0;
        float XYJs = 0;
        if (Input.touchCount > 0)
        {
            t = Input.GetTouch(0).position;
            // A touch counts as on the button when it is within half of jumpBtnSize of the center,
            // which gives a round hit area on a square image.
            ty = (int)Mathf.Abs(t.y - Screen.height);
            if (Vector2.Distance(new Vector2(t.x, ty), new Vector2(xPos, yPos)) < (jumpBtnSize/2))
            {
                // A touch that begins on the button selects it and blocks the hammer and the
                // Default/Back buttons until the touch ends.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (tex == jumpTex)
                    {
                        currentInterfaceBTN = 1;
                    }
                    if (tex == doubleJumpTex)
                    {
                        currentInterfaceBTN = 2;
                    }
                    hammerDrawEnabled = 0;
                    defaultnbackDrawEnabled = 0;
                    jumpBtnOffX = (int)(xPos - t.x);
                    jumpBtnOffY = (yPos - ty);
                }

            }
            // Any release deselects, wherever the finger is.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                currentInterfaceBTN = 0;
                hammerDrawEnabled = 1;
                defaultnbackDrawEnabled = 1;
            }
        }
        // While the jump button is held its center follows the finger plus the captured offset,
        // then is clamped so the whole square stays on screen: at 1280 wide with size 200, x stays
        // within 100..1180.
        if((tex == jumpTex) && (currentInterfaceBTN == 1))
        {
            xJ = (int)(t.x + jumpBtnOffX);
            yJ = ty + jumpBtnOffY;
            if((xJ - (jumpBtnSize / 2)) < 0) //Проверка маргинов кнопки прыжка
            {
                xJ = jumpBtnSize / 2;
            }
            if((xJ + (jumpBtnSize / 2)) > Screen.width)
            {
                xJ = Screen.width - jumpBtnSize / 2;
            }
            if ((yJ - (jumpBtnSize / 2)) < 0)
            {
                yJ = jumpBtnSize / 2;
            }
            if ((yJ + (jumpBtnSize / 2)) > Screen.height)
            {
                yJ = Screen.height - jumpBtnSize / 2;
            }
        }
        // The same following and clamping for the double-jump button.
        if ((tex == doubleJumpTex) && (currentInterfaceBTN == 2))
        {
            xDJ = (int)(t.x + jumpBtnOffX);
            yDJ = ty + jumpBtnOffY;
            if ((xDJ - (jumpBtnSize / 2)) < 0) //Проверка маргинов кнопки двойного прыжка
            {
                xDJ = jumpBtnSize / 2;
            }
            if ((xDJ + (jumpBtnSize / 2)) > Screen.width)
            {
                xDJ = Screen.width - jumpBtnSize / 2;
            }
            if ((yDJ - (jumpBtnSize / 2)) < 0)
            {
                yDJ = jumpBtnSize / 2;
            }
            if ((yDJ + (jumpBtnSize / 2)) > Screen.height)
            {
                yDJ = Screen.height - jumpBtnSize / 2;
            }
        }
        // If the two centers are closer than one button size, only the held button is pushed away;
        // the other one never moves.
        if(Vector2.Distance(new Vector2(xJ, yJ), new Vector2(xDJ, yDJ)) < jumpBtnSize)
        {
            if ((tex == jumpTex) && (currentInterfaceBTN == 1))
            {
                // The direction from the other button to the held one becomes an angle from
                // Vector2.up: Vector2.Angle gives 0..180, mirrored to 180..360 when x is negative.
                // Its sine and cosine rebuild the unit direction, so (xJs - tempX, yJs - tempY)
                // has length 1.
                vec2temp = new Vector2(xJ - xDJ, yJ - yDJ);
                angleJs = Vector2.Angle(Vector2.up, vec2temp.normalized);
                if (vec2temp.normalized.x < 0)
                {
                    angleJs = 360 - angleJs;
                }
                tempX = xDJ;
                tempY = yDJ;
                xJs = Mathf.Sin(angleJs * Mathf.Deg2Rad) + xDJ;
                yJs = Mathf.Cos(angleJs * Mathf.Deg2Rad) + yDJ;
                HypotenusaJs = jumpBtnSize;
                // The held button is put exactly jumpBtnSize from the other along that direction.
                // Example with size 200: other at (1000, 500) and held dragged to (1100, 500)
                // gives angle 90 and a new center (1200, 500).
                xJ = (int)(tempX + HypotenusaJs * (xJs - tempX) / (Mathf.Sqrt(Mathf.Pow((xJs - tempX), 2) + Mathf.Pow((yJs - tempY), 2))));
                yJ = (int)(tempY + HypotenusaJs * (yJs - tempY) / (Mathf.Sqrt(Mathf.Pow((xJs - tempX), 2) + Mathf.Pow((yJs - tempY), 2))));
                // If the push reaches the left edge, x is pinned just inside it and y is solved so
                // the distance stays jumpBtnSize, with XYJs as the other leg of the right
                // triangle. The button stays on its current side of the other one unless that side
                // would leave the screen.
                if((xJ - (jumpBtnSize/2)) <= 0) // Нажача влевую сторону экрана
                {
                    xJ = (jumpBtnSize / 2) + 1;
                    XYJs = Mathf.Abs(Mathf.Sqrt((jumpBtnSize * jumpBtnSize) - ((xDJ - xJ) * (xDJ - xJ))));
                    // When yJ equals yDJ neither branch runs and y keeps its value.
                    if (yJ < yDJ)
                    {
                        yJ = (int)(yDJ - XYJs);
                        if ((yDJ - XYJs - (jumpBtnSize / 2)) < 0)
                        {
                            yJ = (int)(yDJ + XYJs);
                        }
                    }
                    if (yJ > yDJ)
                    {
                        yJ = (int)(yDJ + XYJs);
                        if ((yDJ + XYJs + (jumpBtnSize / 2)) > Screen.height)
                        {
                            yJ = (int)(yDJ - XYJs);
                        }
                    }
                }
                // Continuing the example at 1280 wide: 1200 + 100 reaches the edge, so x becomes
                // 1179 and the leg is sqrt(40000 - 179²) ≈ 89.2. Since y equals the other's 500, y
                // stays 500 and the centers end up 179 apart.
                if((xJ + (jumpBtnSize / 2)) >= Screen.width) //нажатие в правую сторону экрана
                {
                    xJ = Screen.width - (jumpBtnSize / 2) - 1;
                    XYJs = Mathf.Abs(Mathf.Sqrt((jumpBtnSize * jumpBtnSize) - ((xJ - xDJ) * (xJ - xDJ))));
                    if (yJ < yDJ)
                    {
                        yJ = (int)(yDJ - XYJs);
                        if ((yDJ - XYJs - (jumpBtnSize / 2)) < 0)
                        {
                            yJ = (int)(yDJ + XYJs);
                        }
                    }
                    if (yJ > yDJ)
                    {
                        yJ = (int)(yDJ + XYJs);
                        if ((yDJ + XYJs + (jumpBtnSize / 2)) > Screen.height)
                        {
                            yJ = (int)(yDJ - XYJs);
                        }
                    }
                }
                // The top edge is handled like the left one, with x and y swapped: y is pinned
                // inside and x is solved from the same triangle.
                if ((yJ - (jumpBtnSize / 2)) <= 0) // Нажатие в верхнюю сторону экрана
                {
                    yJ = (jumpBtnSize / 2) + 1;
                    XYJs = Mathf.Abs(Mathf.Sqrt((jumpBtnSize * jumpBtnSize) - ((yDJ - yJ) * (yDJ - yJ))));
                    if (xJ < xDJ)
                    {
                        xJ = (int)(xDJ - XYJs);
                        if ((xDJ - XYJs - (jumpBtnSize / 2)) < 0)
                        {
                            xJ = (int)(xDJ + XYJs);
                        }
                    }
                    if (xJ > xDJ)
                    {
                        xJ = (int)(xDJ + XYJs);
                        if ((xDJ + XYJs + (jumpBtnSize / 2)) > Screen.width)
                        {
                            xJ = (int)(xDJ - XYJs);
                        }
                    }
                }
                // The bottom edge: y is pinned just above it and x is solved, flipping sides if
                // the chosen side would leave the screen.
                if ((yJ + (jumpBtnSize / 2)) >= Screen.height) //Нажатие в нижнюю сторону
                {
                    yJ = Screen.height - (jumpBtnSize / 2) - 1;
                    XYJs = Mathf.Abs(Mathf.Sqrt((jumpBtnSize * jumpBtnSize) - ((yJ - yDJ) * (yJ - yDJ))));
                    if (xJ < xDJ)
                    {
                        xJ = (int)(xDJ - XYJs);
                        if ((xDJ - XYJs - (jumpBtnSize / 2)) < 0)
                        {
                            xJ = (int)(xDJ + XYJs);
                        }
                    }
                    if (xJ > xDJ)
                    {
                        xJ = (int)(xDJ + XYJs);
                        if ((xDJ + XYJs + (jumpBtnSize / 2)) > Screen.width)
                        {
                            xJ = (int)(xDJ - XYJs);
                        }
                    }
                }
            }
            // Mirror of the block above for the double-jump button, pushed away from the jump
            // button.
            if ((tex == doubleJumpTex) && (currentInterfaceBTN == 2))
            {
                vec2temp = new Vector2(xDJ - xJ, yDJ - yJ);
                angleJs = Vector2.Angle(Vector2.up, vec2temp.normalized);
                if (vec2temp.normalized.x < 0)
                {
                    angleJs = 360 - angleJs;
                }
                tempX = xJ;
                tempY = yJ;
                xJs = Mathf.Sin(angleJs * Mathf.Deg2Rad) + xJ;
                yJs = Mathf.Cos(angleJs * Mathf.Deg2Rad) + yJ;
                HypotenusaJs = jumpBtnSize;
                xDJ = (int)(tempX + HypotenusaJs * (xJs - tempX) / (Mathf.Sqrt(Mathf.Pow((xJs - tempX), 2) + Mathf.Pow((yJs - tempY), 2))));
                yDJ = (int)(tempY + HypotenusaJs * (yJs - tempY) / (Mathf.Sqrt(Mathf.Pow((xJs - tempX), 2) + Mathf.Pow((yJs - tempY), 2))));
                if ((xDJ - (jumpBtnSize / 2)) <= 0) // Нажача влевую сторону экрана
                {
                    xDJ = (jumpBtnSize / 2) + 1;
                    XYJs = Mathf.Abs(Mathf.Sqrt((jumpBtnSize * jumpBtnSize) - ((xJ - xDJ) * (xJ - xDJ))));
                    if (yDJ < yJ)
                    {
                        yDJ = (int)(yJ - XYJs);
                        if ((yJ - XYJs - (jumpBtnSize / 2)) < 0)
                        {
                            yDJ = (int)(yJ + XYJs);
                        }
                    }
                    if (yDJ > yJ)
                    {
                        yDJ = (int)(yJ + XYJs);
                        if ((yJ + XYJs + (jumpBtnSize / 2)) > Screen.height)
                        {
                            yDJ = (int)(yJ - XYJs);
                        }
                    }
                }
                if ((xDJ + (jumpBtnSize / 2)) >= Screen.width) //нажатие в правую сторону экрана
                {
                    xDJ = Screen.width - (jumpBtnSize / 2) - 1;
                    XYJs = Mathf.Abs(Mathf.Sqrt((jumpBtnSize * jumpBtnSize) - ((xDJ - xJ) * (xDJ - xJ))));
                    if (yDJ < yJ)
                    {
                        yDJ = (int)(yJ - XYJs);
                        if ((yJ - XYJs - (jumpBtnSize / 2)) < 0)
                        {
                            yDJ = (int)(yJ + XYJs);
                        }
                    }
                    if (yDJ > yJ)
                    {
                        yDJ = (int)(yJ + XYJs);
                        if ((yJ + XYJs + (jumpBtnSize / 2)) > Screen.height)
                        {
                            yDJ = (int)(yJ - XYJs);
                        }
                    }
                }
                if ((yDJ - (jumpBtnSize / 2)) <= 0) // Нажатие в верхнюю сторону экрана
                {
                    yDJ = (jumpBtnSize / 2) + 1;
                    XYJs = Mathf.Abs(Mathf.Sqrt((jumpBtnSize * jumpBtnSize) - ((yJ - yDJ) * (yJ - yDJ))));
                    if (xDJ < xJ)
                    {
                        xDJ = (int)(xJ - XYJs);
                        if ((xJ - XYJs - (jumpBtnSize / 2)) < 0)
                        {
                            xDJ = (int)(xJ + XYJs);
                        }
                    }
                    if (xDJ > xJ)
                    {
                        xDJ = (int)(xJ + XYJs);
                        if ((xJ + XYJs + (jumpBtnSize / 2)) > Screen.width)
                        {
                            xDJ = (int)(xJ - XYJs);
                        }
                    }
                }
                if ((yDJ + (jumpBtnSize / 2)) >= Screen.height) //Нажатие в нижнюю сторону
                {
                    yDJ = Screen.height - (jumpBtnSize / 2) - 1;
                    XYJs = Mathf.Abs(Mathf.Sqrt((jumpBtnSize * jumpBtnSize) - ((yDJ - yJ) * (yDJ - yJ))));
                    if (xDJ < xJ)
                    {
                        xDJ = (int)(xJ - XYJs);
                        if ((xJ - XYJs - (jumpBtnSize / 2)) < 0)
                        {
                            xDJ = (int)(xJ + XYJs);
                        }
                    }
                    if (xDJ > xJ)
                    {
                        xDJ = (int)(xJ + XYJs);
                        if ((xJ + XYJs + (jumpBtnSize / 2)) > Screen.width)
                        {
                            xDJ = (int)(xJ - XYJs);
                        }
                    }
                }
            }
        }
        // The held button is drawn with its held image and any other button with tex0.
        if ((tex == jumpTex) && (currentInterfaceBTN == 1))
        {
            tex0 = tex;
        }
        if ((tex == doubleJumpTex) && (currentInterfaceBTN == 2))
        {
            tex0 = tex;
        }
        // The square is drawn at the xPos and yPos passed in, which were read before this call
        // moved the fields, so a dragged button shows where it stood at the start of the call.
        GUI.DrawTexture(new Rect(xPos - (jumpBtnSize / 2), yPos - (jumpBtnSize / 2), jumpBtnSize, jumpBtnSize), tex0, ScaleMode.StretchToFill);
    }

    /// <summary>
    /// Scales a rect from the 1280x720 reference to the screen, each axis separately: at 1920x1080,
    /// (384, 488, 512, 128) becomes (576, 732, 768, 192).
    /// </summary>
    public virtual Rect NewRect(int x, int y, int width, int height)
    {
        Rect tempRect = new Rect();
        tempRect = new Rect(x * (Screen.width / 1280f), y * (Screen.height / 720f), width * (Screen.width / 1280f), height * (Screen.height / 720f));
        return tempRect;
    }

    /// <summary>
    /// Draws the music slider and, while the left mouse button is held over it, sets coofMusTB in 8
    /// steps.
    /// </summary>
    public virtual void DrawTrackBarMus(Rect tempRect)
    {
        Vector2 t = (Vector2)Input.mousePosition;
        float tempY = Mathf.Abs(t.y - Screen.height);
        if (Input.GetMouseButton(0))
        {
            if (((t.x > tempRect.x) && (t.x < tempRect.x + tempRect.width)) && ((tempY > tempRect.y) && (tempY < tempRect.y + tempRect.height)))//Проверка верхней границы
            {
                // The step is the ceiling of the distance from the bar's left end in eighths of
                // its width: with a 512-wide bar, x + 60 gives 1 and x + 511 gives 8, so a press
                // inside the bar always gives 1..8.
                coofMusTB = Mathf.Ceil((Input.mousePosition.x - tempRect.x) / ((tempRect.width) / 8));
            }
            // A zone one step wide just left of the bar sets the value to 0, the only way to reach
            // silence.
            if (((t.x > tempRect.x - (tempRect.width / 8)) && (t.x < tempRect.x)) && ((tempY > tempRect.y) && (tempY < tempRect.y + tempRect.height)))//Проверка нижней границы
            {
                coofMusTB = 0;
            }
        }
        // The filled part spans coofMusTB/8 of the width with texture coordinates 0..coofMusTB/8;
        // the rest starts there and spans 1 - coofMusTB/8. For 3 that is 3/8 filled and 5/8 empty,
        // and the true argument turns on alpha blending.
        GUI.DrawTextureWithTexCoords(new Rect(tempRect.x, tempRect.y, tempRect.width * coofMusTB / 8, tempRect.height), audioTrackBarActTex, new Rect(0, 0, (1 * coofMusTB / 8), 1), true);
        GUI.DrawTextureWithTexCoords(new Rect(tempRect.x + (coofMusTB / 8 * tempRect.width), tempRect.y, tempRect.width * Mathf.Abs((coofMusTB / 8) - 1), tempRect.height), audioTrackBarDisTex, new Rect((coofMusTB / 8), 0, 1 * Mathf.Abs((coofMusTB / 8) - 1), 1), true);
    }

    /// <summary>
    /// The same slider logic as DrawTrackBarMus, applied to coofSndTB.
    /// </summary>
    public virtual void DrawTrackBarSnd(Rect tempRect)
    {
        Vector2 t = (Vector2)Input.mousePosition;
        float tempY = Mathf.Abs(t.y - Screen.height);
        if (Input.GetMouseButton(0))
        {
            if (((t.x > tempRect.x) && (t.x < tempRect.x + tempRect.width)) && ((tempY > tempRect.y) && (tempY < tempRect.y + tempRect.height)))//Проверка верхней границы
            {
                coofSndTB = Mathf.Ceil((Input.mousePosition.x - tempRect.x) / ((tempRect.width) / 8));
            }
            if (((t.x > tempRect.x - (tempRect.width / 8)) && (t.x < tempRect.x)) && ((tempY > tempRect.y) && (tempY < tempRect.y + tempRect.height)))//Проверка нижней границы
            {
                coofSndTB = 0;
            }
        }
        GUI.DrawTextureWithTexCoords(new Rect(tempRect.x, tempRect.y, tempRect.width * coofSndTB / 8, tempRect.height), audioTrackBarActTex, new Rect(0, 0, (1 * coofSndTB / 8), 1), true);
        GUI.DrawTextureWithTexCoords(new Rect(tempRect.x + (coofSndTB / 8 * tempRect.width), tempRect.y, tempRect.width * Mathf.Abs((coofSndTB / 8) - 1), tempRect.height), audioTrackBarDisTex, new Rect((coofSndTB / 8), 0, 1 * Mathf.Abs((coofSndTB / 8) - 1), 1), true);
    }

    /// <summary>
    /// Sensitivity slider with the same 8-step logic but no zone left of the bar, so dragging sets
    /// only 1..8; a 0 can come only from PlayerPrefs.
    /// </summary>
    public virtual void DrawTrackSensitivity(Rect tempRect)
    {
        Vector2 t = (Vector2)Input.mousePosition;
        float tempY = Mathf.Abs(t.y - Screen.height);
        if (Input.GetMouseButton(0))
        {
            if (((t.x > tempRect.x) && (t.x < tempRect.x + tempRect.width)) && ((tempY > tempRect.y) && (tempY < tempRect.y + tempRect.height)))//Проверка верхней границы
            {
                coofSensTB = Mathf.Ceil((Input.mousePosition.x - tempRect.x) / ((tempRect.width) / 8));
            }
        }
        GUI.DrawTextureWithTexCoords(new Rect(tempRect.x, tempRect.y, tempRect.width * coofSensTB / 8, tempRect.height), sensitivityTrackBarActTex, new Rect(0, 0, (coofSensTB / 8), 1), true);
        GUI.DrawTextureWithTexCoords(new Rect(tempRect.x + (coofSensTB / 8 * tempRect.width), tempRect.y, tempRect.width * Mathf.Abs((coofSensTB / 8) - 1), tempRect.height), sensitivityTrackBarDisTex, new Rect((coofSensTB / 8), 0, 1 * Mathf.Abs((coofSensTB / 8) - 1), 1), true);
    }

    public virtual void DrawCheckBox(Rect tempRect)
    {
        // The && short-circuits, so only the button matching the current state is drawn; any value
        // other than 0 or 1 draws no checkbox at all.
        if ((inverseControlCB == 0) && (GUI.Button(tempRect, "", checkBoxDis)))
        {
            inverseControlCB = 1;
        }
        if ((inverseControlCB == 1) && (GUI.Button(tempRect, "", checkBoxAct)))
        {
            inverseControlCB = 0;
        }
    }

    public virtual void DrawChangeBox(Rect tempRect)
    {
        // The arrows are 128x128 reference pixels centered on the left and right ends of the box.
        // The wsRect of zeros leaves their hit areas without an inset.
        if (Button(NewRect((int)tempRect.x - 64, (int)tempRect.y, 128, 128), arrowLBTN, new Rect(0, 0, 0, 0)))
        {
            // Each step is clamped to 0..1, so the value stays valid however many passes see the
            // same release.
            controlTypeCB = controlTypeCB - 1;
            if (controlTypeCB < 0)
            {
                controlTypeCB = 0;
            }
            // Each arrow shows its banner and restarts the fade at full alpha.
            controlTypeInfoTex = infoButtonsTex;
            controlTypeInfoTimer = Time.realtimeSinceStartup;
            controlTypeInfoA = 1;
        }
        if (Button(NewRect((int)tempRect.x + (int)tempRect.width - 64, (int)tempRect.y, 128, 128), arrowRBTN, new Rect(0, 0, 0, 0)))
        {
            controlTypeCB = controlTypeCB + 1;
            if (controlTypeCB > 1)
            {
                controlTypeCB = 1;
            }
            controlTypeInfoTex = infoTouchTex;
            controlTypeInfoTimer = Time.realtimeSinceStartup;
            controlTypeInfoA = 1;
        }
        // The box shows the current working choice: gsensorTex for 0, touchTex for anything else.
        if (controlTypeCB == 0)
        {
            GUI.DrawTexture(NewRect((int)tempRect.x, (int)tempRect.y, (int)tempRect.width, (int)tempRect.height), gsensorTex, ScaleMode.StretchToFill);
        } else
        {
            GUI.DrawTexture(NewRect((int)tempRect.x, (int)tempRect.y, (int)tempRect.width, (int)tempRect.height), touchTex, ScaleMode.StretchToFill);
        }
    }

    /// <summary>
    /// Touch-only button that ignores mouse clicks. It draws the style's normal background and
    /// switches to the active one while the first touch is held inside. It returns true only on a
    /// pass where that touch ends inside the rect.
    /// </summary>
    public virtual bool Button(Rect tempRect, GUIStyle style, Rect wsRect)
    {
        Texture tempTex = style.normal.background;
        bool flag = false;
        flag = false;
        if (Input.touchCount > 0)
        {
            Vector2 t = Input.GetTouch(0).position;
            float touchY = Mathf.Abs(t.y - Screen.height);
            if ((Input.GetTouch(0).phase == TouchPhase.Stationary) || (Input.GetTouch(0).phase == TouchPhase.Moved))
            {
                // The hit area is narrowed by wsRect.x on the left and wsRect.width on the right,
                // both scaled by screen width; y uses the full rect.
                if((t.x > tempRect.x + (wsRect.x * (Screen.width / 1280f))) && (t.x < tempRect.x + tempRect.width - (wsRect.width * (Screen.width / 1280f))) && (touchY > tempRect.y) && (touchY < tempRect.y + tempRect.height))
                {
                    tempTex = style.active.background;
                }
            }
            // A touch that ends inside counts even if it began outside the rect.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if ((t.x > tempRect.x + (wsRect.x * (Screen.width / 1280f))) && (t.x < tempRect.x + tempRect.width - (wsRect.width * (Screen.width / 1280f))) && (touchY > tempRect.y) && (touchY < tempRect.y + tempRect.height))
                {
                    tempTex = style.active.background;
                    flag = true;
                }
            }
        }
        GUI.DrawTexture(tempRect, tempTex, ScaleMode.StretchToFill);
        return flag;
    }

    /// <summary>
    /// Draws tex scaled to fit and returns true when the left mouse button goes down inside
    /// tempRect this frame.
    /// </summary>
    public virtual bool DrawBanner(Rect tempRect, Texture tex)
    {
        bool flag = false;
        Vector2 t = (Vector2)Input.mousePosition;
        float touchY = Mathf.Abs(t.y - Screen.height);
        flag = false;
        if (Input.GetMouseButtonDown(0))
        {
            if ((t.x > tempRect.x) && (t.x < tempRect.x + tempRect.width) && (touchY > tempRect.y) && (touchY < tempRect.y + tempRect.height))
            {
                flag = true;
            }
        }
        GUI.DrawTexture(tempRect, tex, ScaleMode.ScaleToFit);
        return flag;
    }

    /// <summary>
    /// Applies a 0..8 setting to each sound-effect AudioSource on the GameMaterials component of
    /// MAIN_CONTROLLER as val/8, so 6 gives 0.75. The object is looked up by name on every call.
    /// </summary>
    public virtual void SetupSoundVolume(int val)
    {
        GameMaterials gm = (GameMaterials)GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials");
        gm.AntibonusSound.volume = val / 8f;
        gm.BlockCrashSound.volume = val / 8f;
        gm.BonusSound.volume = val / 8f;
        gm.CrashSound.volume = val / 8f;
        gm.LaserSound.volume = val / 8f;
        gm.SwooshSound.volume = val / 8f;
        gm.WarpSound.volume = val / 8f;
        gm.ShieldSound.volume = val / 8f;
        gm.CoinSound.volume = val / 8f;
    }

    /// <summary>
    /// Applies a 0..8 setting as val/8 to the four music AudioSources.
    /// </summary>
    public virtual void SetupMusicVolume(int val)
    {
        GameMaterials gm = (GameMaterials)GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials");
        gm.MainMusic.volume = val / 8f;
        gm.AntibonusMusic.volume = val / 8f;
        gm.PortalMusic.volume = val / 8f;
        gm.GameOverMusic.volume = val / 8f;
    }

    /// <summary>
    /// Only MainMusic is paused; the other music sources are left as they are.
    /// </summary>
    public virtual void PauseMusic()
    {
        GameMaterials gm = (GameMaterials)GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials");
        gm.MainMusic.Pause();
    }

    /// <summary>
    /// Play is called on MainMusic when the game resumes.
    /// </summary>
    public virtual void UnPauseMusic()
    {
        GameMaterials gm = (GameMaterials)GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials");
        gm.MainMusic.Play();
    }
}
