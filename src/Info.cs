/*
 * Counts frames to compute an fps figure and, until preGameOver is set, writes the score to the
 * game TextMesh each frame with digit groups split by spaces. It can also draw strings from an 8×8
 * glyph atlas through GUI: Text walks the characters and GetRect maps each one to its cell.
 */
using UnityEngine;

public class Info : MonoBehaviour {

	/// <summary>
	/// The fps value is recomputed once at least this many real seconds have passed; frames counts
	/// the frames since lastInterval.
	/// </summary>
	public float updateInterval = 0.5f;
	private double lastInterval;
	private int frames = 0;
	private float fps;

	private int cnt = 0;
	private int meterCounter = 0;

	private TextMesh tm;
	public Texture tex;
	public string mainStr = "abcdefghijklmnopqrstuvwxyz1234567890+-.!?";

	public void Start(){
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
		
		// This path must exist at Start, or the text writes in Update have no target.
		tm = GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText").GetComponent<TextMesh>();
	}

	public void OnGUI(){
	}

	/// <summary>
	/// Each glyph is drawn fontSize square and advanced by fontSize/1.2. With fontSize 24, glyphs
	/// start 20 px apart, so neighbouring glyphs overlap by 4 px.
	/// </summary>
	public void Text(int xpos, int ypos, Texture imageFont, string txt, int fontSize)
	{
		for(int i = 0; i < txt.Length; i++)
			GUI.DrawTextureWithTexCoords(new Rect(i*fontSize/1.2f + xpos, ypos, fontSize, fontSize), imageFont, GetRect(txt[i]));
	}

	public void Update(){
		frames++;
		float now = Time.realtimeSinceStartup;
		// Real time is used, so time scaling does not change the measured rate.
		if (now > lastInterval + updateInterval) {
			// For example, 30 frames over 0.5 s gives 60.
			fps = (float)(frames / (now - lastInterval));
			frames = 0;
			lastInterval = now;
		}
					
		meterCounter+=1;				

		// This stops after preGameOver so the text is left for LastSteps to write the final score.
		if(!StaticVariables.preGameOver)
		{

			// The shown number is five times the score, rounded up.
			string fake = Mathf.Ceil((StaticVariables.playerScore*5)).ToString();
			string newTXT = fake;
			// Spaces go in from the right, so earlier insert points stay valid. "1234567" (length
			// 7, 3 groups) becomes "1234 567" at index 4, then "1 234 567" at index 1.
			for(int i = 1; i < Mathf.Ceil(fake.Length / 3.0f); i++)
				 newTXT = newTXT.Insert(fake.Length - i*3 , " ");

			tm.text = newTXT;
		}
	}

	public Rect GetRect(int symbolNum)
	{
		// Any character with no case below keeps this cell at offset (0,0).
		Rect tempRect = new Rect(0, 0, 1.0f/8, 1.0f/8);
		
		// The atlas is laid out 8 cells per row, each 1/8 wide and high. Rows go down in negative
		// y steps of 1/8, and characters run left to right across each row.
		switch(symbolNum)
		{ //first letter point #1
			case 'a': tempRect = new Rect(0, -1.0f/8, 1.0f/8, 1.0f/8); break;
			case 'b': tempRect = new Rect(1.0f/8, -1.0f/8, 1.0f/8, 1.0f/8); break;
			case 'c': tempRect = new Rect(2.0f/8, -1.0f/8, 1.0f/8, 1.0f/8); break;
			case 'd': tempRect = new Rect(3.0f/8, -1.0f/8, 1.0f/8, 1.0f/8); break;
			case 'e': tempRect = new Rect(4.0f/8, -1.0f/8, 1.0f/8, 1.0f/8); break;
			case 'f': tempRect = new Rect(5.0f/8, -1.0f/8, 1.0f/8, 1.0f/8); break;
			case 'g': tempRect = new Rect(6.0f/8, -1.0f/8, 1.0f/8, 1.0f/8); break;
			case 'h': tempRect = new Rect(7.0f/8, -1.0f/8, 1.0f/8, 1.0f/8); break;
			//second letter point #2
			case 'i': tempRect = new Rect(0, -2.0f/8, 1.0f/8, 1.0f/8); break;
			case 'j': tempRect = new Rect(1.0f/8, -2.0f/8, 1.0f/8, 1.0f/8); break;
			case 'k': tempRect = new Rect(2.0f/8, -2.0f/8, 1.0f/8, 1.0f/8); break;
			case 'l': tempRect = new Rect(3.0f/8, -2.0f/8, 1.0f/8, 1.0f/8); break;
			case 'm': tempRect = new Rect(4.0f/8, -2.0f/8, 1.0f/8, 1.0f/8); break;
			case 'n': tempRect = new Rect(5.0f/8, -2.0f/8, 1.0f/8, 1.0f/8); break;
			case 'o': tempRect = new Rect(6.0f/8, -2.0f/8, 1.0f/8, 1.0f/8); break;
			case 'p': tempRect = new Rect(7.0f/8, -2.0f/8, 1.0f/8, 1.0f/8); break;
			//third letter point 3
			case 'q': tempRect = new Rect(0, -3.0f/8, 1.0f/8, 1.0f/8); break;
			case 'r': tempRect = new Rect(1.0f/8, -3.0f/8, 1.0f/8, 1.0f/8); break;
			case 's': tempRect = new Rect(2.0f/8, -3.0f/8, 1.0f/8, 1.0f/8); break;
			case 't': tempRect = new Rect(3.0f/8, -3.0f/8, 1.0f/8, 1.0f/8); break;
			case 'u': tempRect = new Rect(4.0f/8, -3.0f/8, 1.0f/8, 1.0f/8); break;
			case 'v': tempRect = new Rect(5.0f/8, -3.0f/8, 1.0f/8, 1.0f/8); break;
			case 'w': tempRect = new Rect(6.0f/8, -3.0f/8, 1.0f/8, 1.0f/8); break;
			case 'x': tempRect = new Rect(7.0f/8, -3.0f/8, 1.0f/8, 1.0f/8); break;
			//four letter point 4
			case 'y': tempRect = new Rect(0, -4.0f/8, 1.0f/8, 1.0f/8); break;
			case 'z': tempRect = new Rect(1.0f/8, -4.0f/8, 1.0f/8, 1.0f/8); break;
			case '1': tempRect = new Rect(2.0f/8, -4.0f/8, 1.0f/8, 1.0f/8); break;
			case '2': tempRect = new Rect(3.0f/8, -4.0f/8, 1.0f/8, 1.0f/8); break;
			case '3': tempRect = new Rect(4.0f/8, -4.0f/8, 1.0f/8, 1.0f/8); break;
			case '4': tempRect = new Rect(5.0f/8, -4.0f/8, 1.0f/8, 1.0f/8); break;
			case '5': tempRect = new Rect(6.0f/8, -4.0f/8, 1.0f/8, 1.0f/8); break;
			case '6': tempRect = new Rect(7.0f/8, -4.0f/8, 1.0f/8, 1.0f/8); break;
			//five letter point 5
			case '7': tempRect = new Rect(0, -5.0f/8, 1.0f/8, 1.0f/8); break;
			case '8': tempRect = new Rect(1.0f/8, -5.0f/8, 1.0f/8, 1.0f/8); break;
			case '9': tempRect = new Rect(2.0f/8, -5.0f/8, 1.0f/8, 1.0f/8); break;
			case '0': tempRect = new Rect(3.0f/8, -5.0f/8, 1.0f/8, 1.0f/8); break;
			case '+': tempRect = new Rect(4.0f/8, -5.0f/8, 1.0f/8, 1.0f/8); break;
			case '-': tempRect = new Rect(5.0f/8, -5.0f/8, 1.0f/8, 1.0f/8); break;
			case '.': tempRect = new Rect(6.0f/8, -5.0f/8, 1.0f/8, 1.0f/8); break;
			case '!': tempRect = new Rect(7.0f/8, -5.0f/8, 1.0f/8, 1.0f/8); break;
			//six letter point 6	
			case '?': tempRect = new Rect(0, -6.0f/8, 1.0f/8, 1.0f/8); break;
			case '/': tempRect = new Rect(1.0f/8, -6.0f/8, 1.0f/8, 1.0f/8); break;
			case '\\': tempRect = new Rect(2.0f/8, -6.0f/8, 1.0f/8, 1.0f/8); break;
			case '(': tempRect = new Rect(3.0f/8, -6.0f/8, 1.0f/8, 1.0f/8); break;
			case ')': tempRect = new Rect(4.0f/8, -6.0f/8, 1.0f/8, 1.0f/8); break;
			case ' ': tempRect = new Rect(5.0f/8, -6.0f/8, 1.0f/8, 1.0f/8); break;
			
			default:break;
		}

		return tempRect;

	}
}
