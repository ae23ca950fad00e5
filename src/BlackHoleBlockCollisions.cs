/*
 * Checks one black-hole block against the player once, in the frame the block first comes closer
 * than z 1.8. A hit with a stored hammer uses up the hammer and replaces the block with a cracked,
 * animated copy. A hit without a hammer runs the crash sequence. That sequence zeroes speed and
 * removes the accelerate and control scripts from MAIN_CONTROLLER. It pins the player in front of
 * the block, lowers the camera pivot and moves the shared Decal onto the block. It then starts the
 * flying-crash animation, the hologram rotation and DropOnGround. Setting
 * StaticVariables.preGameOver stops new detection in every block of this kind.
 */
using UnityEngine;

[System.Serializable]
public class BlackHoleBlockCollisions : MonoBehaviour
{
	private GameObject player;
	private GameObject flying;
	private AudioClip crash ;
	private GameObject asrc;
	private GameObject FlyingCrashPivot;
	private GameObject animCrash;
	private GameObject crackDecal;
	
	private bool detectCol;
	private GameObject mainCamera;
	private GameObject camPivot;
	//----------------------------------------------------
	private GameObject crackedBlockAnim;
	
	private GameObject mainCont;
	private GameObject bCrash;
	//----------------------------------------------------
	void Start ()
	{
		crackDecal = GameObject.Find("Decal");
		animCrash = GameObject.Find("Player/FlyingCrashPivot/FlyingCrash");
		FlyingCrashPivot = GameObject.Find("Player/FlyingCrashPivot");
		player = GameObject.Find("Player");		
		flying = GameObject.Find("Player/Flying");		
		asrc = GameObject.Find("Main Camera/CrashSound");
		
		bCrash = GameObject.Find("Main Camera/BlockCrashSound");
		
		detectCol = false;
		mainCamera = GameObject.Find("Main Camera");
		camPivot =  GameObject.Find("Player/CameraPivot");
		
		crackedBlockAnim = GameObject.Find("CrackedBlockAnim");
		mainCont = GameObject.Find("MAIN_CONTROLLER");
	}
	
	//----------------------------------------------------
//-----------------------------------------------------------
	void Update ()
	{
		
		// The preGameOver guard only gates detection. A detectCol that is already true still runs
		// the hit branch below.
		if(!StaticVariables.preGameOver) 
  		if(transform.position.z < 1.8f)
		{
	 		// The player is sampled at two points, x + 0.2 and x − 0.2, both 0.62 below its y.
	 		// Each point is tested against the block's 1×1 square around its centre. With the
	 		// block at x 0 and the player at x 0.6, the left point is at 0.4, which is under 0.5,
	 		// so this is a hit.
	 		if (player.transform.position.x + 0.2f < transform.position.x + 0.5f)	
				if (player.transform.position.x + 0.2f > transform.position.x - 0.5f)	
					if (player.transform.position.y - 0.62f < transform.position.y + 0.5f)	
						if (player.transform.position.y - 0.62f > transform.position.y - 0.5f)	
						{
							detectCol = true;		
						}
			
	  		if (player.transform.position.x - 0.2f < transform.position.x + 0.5f)	
			   	if (player.transform.position.x - 0.2f > transform.position.x - 0.5f)	
				  	if (player.transform.position.y - 0.62f < transform.position.y + 0.5f)	
				   		if (player.transform.position.y - 0.62f > transform.position.y - 0.5f)	
				   		{
							detectCol = true;		
					  	}  
									    
			// A miss removes only this component. That way each block is tested in a single frame,
			// and the block object keeps flying.
			if(!detectCol)
			{
		   		Destroy(this);
			}
		}	
		if(detectCol)
		{
			if(StaticVariables.bonusHammer>0)
			{	
				StaticVariables.bonusHammer--;
				
				GameObject crackedBlockA=null;
				crackedBlockA = Instantiate( crackedBlockAnim, new Vector3( transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				crackedBlockA.AddComponent<MoveCrackedBlock>();
				
				// The crash sound only starts if it is not already playing and its clip data is
				// loaded.
				if(!bCrash.GetComponent<AudioSource>().isPlaying )
				if(bCrash.GetComponent<AudioSource>().clip.loadState!=AudioDataLoadState.Unloaded)
					bCrash.GetComponent<AudioSource>().Play();				
				
				crackedBlockA.GetComponent<Animation>()["idle"].speed = 1;
				crackedBlockA.GetComponent<Animation>().Play();	
				
				// The whole block object is destroyed, and its script goes with it.
				Destroy(this.gameObject);
			}else
			{
				// The PlayerPrefs counter Statistics_BlackHoles keeps a running total of deaths
				// caused by black holes across sessions.
				int bnum = PlayerPrefs.GetInt("Statistics_BlackHoles");
				bnum += 1;
				PlayerPrefs.SetInt("Statistics_BlackHoles", bnum);
				
				StaticVariables.speed=0;	
				AB_Accelerate AB_accelScript = (AB_Accelerate) mainCont.GetComponent("AB_Accelerate");
				Destroy(AB_accelScript);
				PlayerControl playerControlScript = (PlayerControl) mainCont.GetComponent("PlayerControl");
				Destroy(playerControlScript);
				flying.SetActive(false);		
				
				if(!asrc.GetComponent<AudioSource>().isPlaying )
				if(asrc.GetComponent<AudioSource>().clip.loadState!=AudioDataLoadState.Unloaded)
					asrc.GetComponent<AudioSource>().Play();		
				
				// The player is placed 1.7738710 units in front of the block along z, so it sits
				// against the block's face.
				player.transform.position = new Vector3( player.transform.position.x, player.transform.position.y, transform.position.z - 1.7738710f);
				
				float posY = -0.28f ;
				Vector3 curentPos;
				curentPos =camPivot.transform.localPosition;
				curentPos.y = posY;
				camPivot.transform.localPosition = curentPos;
				
				crackDecal.transform.position = new Vector3( transform.position.x, transform.position.y, transform.position.z - 0.51f);
				// The decal is parented to the block so that it moves along with it.
				crackDecal.transform.parent = transform;
				
				StaticVariables.preGameOver = true;
				//GameOver			
				StaticVariables.FlyingCrashPivot.SetActive(true);
				GameObject anim1 = StaticVariables.FlyingCrashPivot.transform.GetChild(0).gameObject;
			
			    anim1.GetComponent<Animation>()["Take 001"].speed = 1.5f;
  			    anim1.GetComponent<Animation>().Play();
				
				GameObject.Find("Player/GameOverCenter").AddComponent<RotateGameOverHologram>();
				
				player.AddComponent<DropOnGround>();
				DropOnGround playerControlScript2 = (DropOnGround) player.GetComponent("DropOnGround");
				// DropOnGround is given the flying-crash animation object, which is the first
				// child of FlyingCrashPivot.
				playerControlScript2.animFlying = anim1;
				
				// Only this script is removed. The block and its attached decal stay in the scene.
				Destroy(this);
			}
		}
	}
	//-----------------------------------------------------------
	void Main ()
	{

	}
	//-----------------------------------------------------------
}
