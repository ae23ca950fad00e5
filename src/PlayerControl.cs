/*
 * Steers the player on x by device tilt and tilts the flying model to match. Jumps start from
 * swipes, on-screen buttons or the space key. posX is static and holds the steering position
 * across frames, and jump marks whether a jump is in progress. Jump then applies the vertical
 * velocity vecY with gravity until landing at y 0.8.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

	private float accAngle;

	private float xrot;

	public static float posX;
	public GameObject player;
	public static int vectorControlCB;
	private int vectorControl;

	public GameObject flying;

	public Texture texJump;
	public Texture texJumpDbl;
	private int jump;
	private float gravity;
	private float posY = 0.8f;
	private float vecY = 15;

	public GUIStyle buttonJump; 
	public GUIStyle buttonDoubleJump; 

	public void Start () 
	{
		if(!player) return;
		Vector3 startPos = player.transform.position;
		startPos.y = posY;
		player.transform.position = startPos;
		posX = 0;
		vectorControl = 1;
		vectorControlCB = 1;
	}

	public void Update () 
	{
		// A jump in progress still plays out after preGameOver, but steering and swipes stop.
		if(!StaticVariables.startEff && !StaticVariables.paused && !StaticVariables.gameOver && !StaticVariables.SuperFlag)
		{
			if(!StaticVariables.preGameOver)
			{
				if(StaticVariables.InvertAxisCBValue==1)
					vectorControl = -1; else vectorControl = 1;
				
				// Inversion comes from the settings value and the static vectorControlCB.
				float xAccelerationDir = Input.acceleration.x * vectorControl * vectorControlCB * -1f;

				accAngle = Mathf.Abs(xAccelerationDir);
			
				// This is a dead zone. With tilt 0.3 and sensitivity 3, 0.3×0.75 is above 0.01, so
				// posX moves by 0.3/1.5×1 = 0.2 each frame, opposite to the sign of the tilt.
				if(accAngle * (StaticVariables.SensivityValue/4.0f) > 0.01f)
				{
					if(Mathf.Sign(xAccelerationDir) > 0)
						posX-=(accAngle)/1.5f * ((StaticVariables.SensivityValue+1)/4.0f); 
					if(Mathf.Sign(xAccelerationDir) < 0)
						posX+=(accAngle)/1.5f * ((StaticVariables.SensivityValue+1)/4.0f);
				}
			
				// Swipe mode starts a jump when the touch moves while on the ground; swiping down
				// gives the lower jump.
				if(StaticVariables.ControlTypeValue == 1 && Input.touchCount>0)
					if(jump == 0)
					{
						// Only the first touch is read.
						Vector2 deltaTouchPos = Input.GetTouch(0).deltaPosition;
		
						if(Input.GetTouch(0).phase == TouchPhase.Moved)
						{
							if(deltaTouchPos.y < 0)
								vecY = 11;
		
							if(deltaTouchPos.y > 0)
								vecY = 15;
					
							jump = 1;
							StaticVariables.deltaTouchPosDebug = deltaTouchPos;
						}
					}
				
				// The tilt sets the model's pitch. A tilt of -0.3 gives about -103 degrees, and
				// the result is kept within -135 to -45.
				float xrot = -90 + (xAccelerationDir * 65/1.5f);

				if(xrot > -45)
					xrot = -45;

				if(xrot < -135)
					xrot = -135;

				Quaternion lookRot = Quaternion.identity;
				lookRot.eulerAngles = new Vector3(xrot, -90, 0);
				
				flying.transform.localRotation = lookRot ;
				
				Vector3 playerPos = player.transform.position;
				playerPos.x = posX;
				player.transform.position = playerPos;
				// The position is held within ±3.5, and posX is clamped too so steering does not
				// build up past the edge.
				if(player.transform.position.x > 3.5f)
				{
					posX = 3.5f;
					playerPos = player.transform.position;
					playerPos.x = 3.5f;
					player.transform.position = playerPos;
				}
				
				if(player.transform.position.x < -3.5f)
				{
					posX = -3.5f;
					playerPos = player.transform.position;
					playerPos.x = -3.5f;
					player.transform.position = playerPos;
				}
			}
			
			if(jump == 1)
				Jump();
		
			// Space gives the highest launch speed: 18, against 15 and 11.
			if(Input.GetKeyDown("space")) if(jump == 0)
			{
				vecY = 18;
				jump = 1;
			}
		}
	}

	public void OnGUI()
	{
		if(!StaticVariables.paused)
		{
			if(!StaticVariables.gameOver)
			{
				if(!StaticVariables.preGameOver)
				{
					if(StaticVariables.ControlTypeValue == 0)
					{
						// Buttons are 200 px at 1280 wide and scale with screen width. They are
						// centred on the stored positions.
						float curW = 200 * (Screen.width/1280.0f);

						
						if(Button(new Rect(StaticVariables.buttonDoubleJumpPos.x - curW/2, StaticVariables.buttonDoubleJumpPos.y - curW/2, curW, curW), 
						buttonDoubleJump
						)) 
						{
							if(jump == 0 && !StaticVariables.startEff)
							{						
								vecY = 15;
								jump = 1;
							}
						}
						
						if(Button(new Rect(StaticVariables.buttonJumpPos.x - curW/2, StaticVariables.buttonJumpPos.y - curW/2, curW, curW), 
						buttonJump
						)) 
						{
							if(jump == 0 && !StaticVariables.startEff)
							{
								vecY = 11;
								jump = 1;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns true on every frame in which touch 0 is strictly inside the rect, not just when it
	/// is pressed. Callers use the jump flag to avoid restarting a jump. Touch y is flipped because
	/// touch origin is bottom-left, while GUI rects measure from the top.
	/// </summary>
	public bool Button(Rect tempRect, GUIStyle style) 
	{
		Texture tempButtonTexture = style.normal.background;
		
		bool result = false;

		if(Input.touchCount > 0)
		{
			Vector2 touchPosChange = Input.GetTouch(0).position;
			
			float curTouchPos = Mathf.Abs(touchPosChange.y - Screen.height);

			if(!(touchPosChange.x <= tempRect.x || touchPosChange.x >= tempRect.x + tempRect.width) 
			&& 
			!(curTouchPos <= tempRect.y || curTouchPos >= tempRect.y + tempRect.height))
			{
				tempButtonTexture = style.active.background;
				result = true;
			}
		}

		GUI.DrawTexture(tempRect, tempButtonTexture, ScaleMode.ScaleToFit, true, 0);
		return result;
	}

	/// <summary>
	/// Gravity is 40 per second squared, so a 15 launch rises about 2.8 units and peaks after 0.375
	/// s.
	/// </summary>
	public void Jump()
	{
		vecY-=40*Time.deltaTime;

		// Landing is checked before the move. Dropping below 0.8 snaps y back to 0.8 and zeroes
		// vecY, so that frame's translate does nothing.
		if(player.transform.position.y < 0.8f) 
		{
			jump = 0;
			gravity = 0;
			posY = 0.8f;
			Vector3 landPos = player.transform.position;
			landPos.y = posY;
			player.transform.position = landPos;
			vecY = 0;
		}
		
		player.transform.Translate(new Vector3(0, vecY*Time.deltaTime, 0));
	}
}
