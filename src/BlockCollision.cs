/*
 * Checks an ordinary block against the player once, in the frame the block first comes closer than
 * z 1.8, using the same two-point overlap as the black-hole block. With a stored hammer, the block
 * is replaced by GameMaterials.blockCracked, the hammer count drops by one, and
 * Statistics_BlocksCrashed goes up. Without a hammer, the crash sequence runs: speed stops, any
 * accelerate, reverse-control and player-control scripts are removed, the player is pinned and the
 * camera lowered. A fresh crack decal is also spawned on the block, and the game-over animations
 * start. StaticVariables.preGameOver then blocks further detection.
 */
using UnityEngine;

[System.Serializable]
public class BlockCollision : MonoBehaviour
{
	private GameObject player;
	private GameObject flying;
	private AudioClip crash ;
	private GameObject asrc;
	private GameObject FlyingCrashPivot;
	private GameObject animCrash;
	
	private bool detectCol;
	private GameObject mainCamera;
	private GameObject camPivot;
	//----------------------------------------------------
	private GameObject mainCont;
	private GameObject bCrash;
	private GameMaterials gameMaterialsComp;
	//----------------------------------------------------
	void Start ()
	{
		animCrash = GameObject.Find("Player/FlyingCrashPivot/FlyingCrash");
		player = GameObject.Find("Player");		
		flying = GameObject.Find("Player/Flying");		
		asrc = GameObject.Find("Main Camera/CrashSound");
		
		bCrash = GameObject.Find("Main Camera/BlockCrashSound");	
		
		detectCol = false;
		mainCamera = GameObject.Find("Main Camera");
		camPivot =  GameObject.Find("Player/CameraPivot");
		
		mainCont = GameObject.Find("MAIN_CONTROLLER");
		gameMaterialsComp = (GameMaterials) mainCont.GetComponent("GameMaterials");
	}
	
	//----------------------------------------------------

	void Update ()
	{
		
		// Once preGameOver is set, new overlaps are ignored. A collision already flagged in an
		// earlier frame still completes.
		if(!StaticVariables.preGameOver) 
  		if(transform.position.z < 1.8f)
		{
	 		// This checks the right sample point, at player x + 0.2 and y − 0.62, against the
	 		// block's ±0.5 square. For example, player x 0.35 against block x 0 gives 0.55, which
	 		// is outside, so only the left point can register the hit.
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
									    
			// On a miss this component is removed in its first test frame, so a block never hits
			// later in its flight.
			if(!detectCol)
			{
		   		Destroy(this);
			}
		}
		if(detectCol)
		{
    		if(StaticVariables.bonusHammer>0)
			{
				// The count of blocks crashed is stored in PlayerPrefs, so it lasts across
				// sessions.
				int blockCrashedStat = PlayerPrefs.GetInt("Statistics_BlocksCrashed");
				blockCrashedStat += 1;
				PlayerPrefs.SetInt("Statistics_BlocksCrashed", blockCrashedStat);
				StaticVariables.bonusHammer--;
			
				GameObject crackedBlockA=null;
				// The cracked copy is spawned at the block's exact position before the original is
				// destroyed, so the swap looks seamless.
				crackedBlockA = Instantiate( gameMaterialsComp.blockCracked, new Vector3( transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				crackedBlockA.AddComponent<MoveCrackedBlock>();
				
				if(!bCrash.GetComponent<AudioSource>().isPlaying )
				if(bCrash.GetComponent<AudioSource>().clip.loadState!=AudioDataLoadState.Unloaded)
					bCrash.GetComponent<AudioSource>().Play();	
				
				crackedBlockA.GetComponent<Animation>()["idle"].speed = 1;
				crackedBlockA.GetComponent<Animation>().Play();	
				
				Destroy(this.gameObject);
			}
			else
			{
				StaticVariables.speed=0;
				
				AB_Accelerate AB_accelScript = (AB_Accelerate) mainCont.GetComponent("AB_Accelerate");
				// Each effect script is removed only if it is present, so any mix of active
				// bonuses is handled.
				if(AB_accelScript)
					Destroy(AB_accelScript);
				AB_ReverseControl AB_reverseScript = (AB_ReverseControl) mainCont.GetComponent("AB_ReverseControl");
				if(AB_reverseScript)
					Destroy(AB_reverseScript);
				PlayerControl playerControlScript = ((PlayerControl)mainCont.GetComponent("PlayerControl"));					
				if(playerControlScript)
					Destroy(playerControlScript);
						
				flying.SetActive(false);		
				
				if(!asrc.GetComponent<AudioSource>().isPlaying )
				if(asrc.GetComponent<AudioSource>().clip.loadState!=AudioDataLoadState.Unloaded)
					asrc.GetComponent<AudioSource>().Play();	
				
				// The player's z is set 1.7738710 in front of the block, matching the black-hole
				// crash placement.
				player.transform.position = new Vector3( player.transform.position.x, player.transform.position.y, transform.position.z - 1.7738710f);
				
				float posY = -0.28f ;
				Vector3 curentPos;
				curentPos =camPivot.transform.localPosition;
				curentPos.y = posY;
				camPivot.transform.localPosition = curentPos;
				
				GameObject crackDecal;
				// A new decal is created per crash from GameMaterials and parented to the block.
				// It is then offset 0.51 along the block's local x.
				crackDecal = Instantiate( gameMaterialsComp.crackDecal, new Vector3( transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				crackDecal.transform.parent = transform;
				crackDecal.transform.localPosition = new Vector3(0.51f, 0, 0);
				
				StaticVariables.preGameOver = true;
				//GameOver			
				StaticVariables.FlyingCrashPivot.SetActive(true);
			
				GameObject anim1 = StaticVariables.FlyingCrashPivot.transform.GetChild(0).gameObject;
			
			    anim1.GetComponent<Animation>()["Take 001"].speed = 1.5f;
  			    anim1.GetComponent<Animation>().Play();
				
				GameObject.Find("Player/GameOverCenter").AddComponent<RotateGameOverHologram>();
				
				player.AddComponent<DropOnGround>();
				DropOnGround playerControlScript2 = (DropOnGround) player.GetComponent("DropOnGround");
				playerControlScript2.animFlying = anim1;
				
				// Only this component is removed. The crashed block stays visible behind the
				// decal.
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
