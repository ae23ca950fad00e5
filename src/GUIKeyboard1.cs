/*
 * Draws an on-screen keyboard with the immediate-mode GUI and edits the string s, which OnGUI
 * copies into Gtext on every pass. DrawKeyboard places each key from the screen width and calls
 * DrawKeySymbol. DrawKeySymbol picks the key's cell in a texture atlas, tests the mouse against
 * the key, shows the pressed texture while the button is held and applies the key on release. s
 * starts as "Player" in Start.
 */
using UnityEngine;

[System.Serializable]
public class GUIKeyboard1 : MonoBehaviour {

	public Texture fontBGTexture;
	public Texture  fontTexture; 	// RGBA Texture Map for the Font - Each character SHOULD be 64x64 - in 16x16 array..
	public Texture  fontTextureP;
	public GUIText Gtext;
	private int scaleKeyboard;
	
	private string s;
	
	private int counterX = 0;
	private int counterY = 0;
	
	/// <summary>
	/// Holds 28 characters: the loop in DrawKeyboard draws the first 27, and the space at index 27
	/// is drawn as its own wide key.
	/// </summary>
	private char[] symbols = "qwertyuiopasdfghjklzxcvbnm. ".ToCharArray();

	public void  Start (){
		scaleKeyboard = 128;
		counterX =0;
		counterY =0;
		s = "Player";
	}
	
	public void  Update (){
		if (Input.GetMouseButtonDown (0))
			counterX++;
		if(Input.GetMouseButtonDown(1))
			counterY++;
	}
	
	public void  OnGUI (){
		DrawKeyboard(fontTexture, fontTextureP, (Screen.width / 10));

		Gtext.text = s;
	} 
	
	public void  DrawKeyboard (Texture tex , Texture texPressed, float scale){
		Vector2 pos2 = Vector2.zero;
		
		// Keys are spaced a tenth of the screen width across and a fourteenth down. At width 1000
		// that is 100 by about 71.4, and the passed scale of 100 becomes about 66.7 after the
		// division below.
		Vector2 offset = new Vector2(Screen.width/10f,Screen.width/14f);
		scale /= 1.5f;
		
		GUI.DrawTexture(new Rect(0,Screen.height-(offset.y*4.3f),Screen.width, offset.y*4.3f),  fontBGTexture);
		
		// Indices 0 to 9 form the top row, 10 to 18 the second row shifted half a key right, and
		// 19 to 26 the third row shifted a full key. Both ifs run for i above 18, so the third row
		// drops two pitches. For 'a' (i 10) at width 1000, x = 0 + 50 + 16.7 = 66.7.
		for(int i = 0; i<27; i++) {
			pos2 = new Vector2(i*offset.x+(scale/4),Screen.height-(offset.y*4));
			if(i>9) pos2 = new Vector2((i-10)*offset.x+(offset.x/2)+(scale/4), pos2.y+offset.y);
			if(i>18) pos2 = new Vector2((i-19)*offset.x+(offset.x)+(scale/4), pos2.y+offset.y);
			 	
			DrawKeySymbol(pos2, symbols[i].ToString(), tex, texPressed, scale, new Vector2(scale,offset.y));
		}
		
		// On the bottom row the space key is four cells wide. '<' starts half a scale after it,
		// and 'ok' half a scale after the two-cell '<'.
		DrawKeySymbol(new Vector2(Screen.width/4f,Screen.height-(offset.y)), " ", tex, texPressed, scale, new Vector2(scale,offset.y));
		
		DrawKeySymbol(new Vector2((Screen.width/4f)+(scale*4)+(scale/2),Screen.height-(offset.y)), "<", tex, texPressed, scale, new Vector2(scale,offset.y));
		DrawKeySymbol(new Vector2((Screen.width/4f)+scale*7,Screen.height-(offset.y)), "ok", tex, texPressed, scale, new Vector2(scale,offset.y));
	}
	
	
	public void  DrawKeySymbol (Vector2 pos, string symbol, Texture texNormal, Texture texPressed, float scale, Vector2 offset){
		float adjustX = 0.125f;
		float adjustY = 0.0918f;
		Rect rect = new Rect(0,0,adjustX,adjustY);

		// Each symbol maps to a cell of an 8-column atlas in UV coordinates with the origin at
		// bottom-left. Columns step by 0.125 and rows step down from 0.875; the 0.0918 height is
		// less than the row step. Unknown symbols use the bottom-left cell.
		if(symbol == "1") { rect = new Rect(0,0.875f,adjustX,adjustY); }
		else if(symbol == "2") { rect = new Rect(0.125f,0.875f,adjustX,adjustY); }
		else if(symbol == "3") { rect = new Rect(0.25f,0.875f,adjustX,adjustY); }
		else if(symbol == "4") { rect = new Rect(0.375f,0.875f,adjustX,adjustY); }
		else if(symbol == "5") { rect = new Rect(0.5f,0.875f,adjustX,adjustY); }
		else if(symbol == "6") { rect = new Rect(0.625f,0.875f,adjustX,adjustY); }
		else if(symbol == "7") { rect = new Rect(0.75f,0.875f,adjustX,adjustY); }
		else if(symbol == "8") { rect = new Rect(0.875f,0.875f,adjustX,adjustY); }
		else if(symbol == "9") { rect = new Rect(0,0.75f,adjustX,adjustY); }
		else if(symbol == "0") { rect = new Rect(0.125f,0.75f,adjustX,adjustY); }
		else if(symbol == "q") { rect = new Rect(0,0.625f,adjustX,adjustY); }
		else if(symbol == "w") { rect = new Rect(0.125f,0.625f,adjustX,adjustY); }
		else if(symbol == "e") { rect = new Rect(0.25f,0.625f,adjustX,adjustY); }
		else if(symbol == "r") { rect = new Rect(0.375f,0.625f,adjustX,adjustY); }
		else if(symbol == "t") { rect = new Rect(0.5f,0.625f,adjustX,adjustY); }
		else if(symbol == "y") { rect = new Rect(0.625f,0.625f,adjustX,adjustY); }
		else if(symbol == "u") { rect = new Rect(0.75f,0.625f,adjustX,adjustY); }
		else if(symbol == "i") { rect = new Rect(0.875f,0.625f,adjustX,adjustY); }
		else if(symbol == "o") { rect = new Rect(0,0.5f,adjustX,adjustY); }
		else if(symbol == "p") { rect = new Rect(0.125f,0.5f,adjustX,adjustY); }
		else if(symbol == "a") { rect = new Rect(0.25f,0.5f,adjustX,adjustY); }
		else if(symbol == "s") { rect = new Rect(0.375f,0.5f,adjustX,adjustY); }
		else if(symbol == "d") { rect = new Rect(0.5f,0.5f,adjustX,adjustY); }
		else if(symbol == "f") { rect = new Rect(0.625f,0.5f,adjustX,adjustY); }
		else if(symbol == "g") { rect = new Rect(0.75f,0.5f,adjustX,adjustY); }
		else if(symbol == "h") { rect = new Rect(0.875f,0.5f,adjustX,adjustY); }
		else if(symbol == "j") { rect = new Rect(0,0.375f,adjustX,adjustY); }
		else if(symbol == "k") { rect = new Rect(0.125f,0.375f,adjustX,adjustY); }
		else if(symbol == "l") { rect = new Rect(0.25f,0.375f,adjustX,adjustY); }
		else if(symbol == "z") { rect = new Rect(0.375f,0.375f,adjustX,adjustY); }
		else if(symbol == "x") { rect = new Rect(0.5f,0.375f,adjustX,adjustY); }
		else if(symbol == "c") { rect = new Rect(0.625f,0.375f,adjustX,adjustY); }
		else if(symbol == "v") { rect = new Rect(0.75f,0.375f,adjustX,adjustY); }
		else if(symbol == "b") { rect = new Rect(0.875f,0.375f,adjustX,adjustY); }
		else if(symbol == "n") { rect = new Rect(0,0.25f,adjustX,adjustY); }
		else if(symbol == "m") { rect = new Rect(0.125f,0.25f,adjustX,adjustY); }
		else if(symbol == "-") { rect = new Rect(0.25f,0.25f,adjustX,adjustY); }
		else if(symbol == "_") { rect = new Rect(0.375f,0.25f,adjustX,adjustY); }
		else if(symbol == ".") { rect = new Rect(0.5f,0.25f,adjustX,adjustY); }
		else if(symbol == " ") { rect = new Rect(0,0,adjustX*4,adjustY); }
		else if(symbol == "<") { rect = new Rect(0.5f,0,adjustX*2,adjustY); }
		else if(symbol == "ok") { rect = new Rect(0.75f,0,adjustX*2,adjustY); }
		else { rect = new Rect(0, 0, adjustX, adjustY); }
		
		Texture tmpTex = texNormal;
		
		// Input.mousePosition has its origin at the bottom-left while GUI rects start at the
		// top-left, so y is flipped before comparing with pos.
		Vector2 mousePos = new Vector2(Input.mousePosition.x,Mathf.Abs(Input.mousePosition.y - Screen.height));
		
		// The hit box is the drawn key padded by offset.x/4.2 on each side and by offset.y/7.2
		// above and below. The drawn height is scale times rect.height/adjustX, about 0.73 of
		// scale.
		if(mousePos.x>pos.x-(offset.x/4.2f) && mousePos.x<pos.x+scale*(rect.width/adjustX)+(offset.x/4.2f) && mousePos.y>pos.y-(offset.y/7.2f) && mousePos.y<pos.y+scale*(rect.height/adjustX)+(offset.y/7.2f)) {
			if(Input.GetMouseButton(0)) tmpTex = texPressed;
			// Releasing on a key appends its symbol, except '<', which drops the last character of
			// a non-empty s, and 'ok', which only prints.
			if(Input.GetMouseButtonUp(0)) {
				if(symbol != "<" && symbol != "ok"){
					s += symbol;
				} 
				if (symbol == "<" && s.Length > 0)s = s.Substring(0, s.Length - 1);
				if(symbol == "ok") print("ok");
				// OnGUI can run several times in one frame while GetMouseButtonUp stays true for
				// that frame. Resetting input stops one release from being applied twice or to a
				// second key.
				Input.ResetInputAxes();
			}
		}
		 
		GUI.DrawTextureWithTexCoords( new Rect( pos.x , pos.y , scale*(rect.width/adjustX), scale*(rect.height/adjustX) ) , tmpTex, rect );
		
	}
}
