/*
 * Applies the effect of a collectible item when the player overlaps it, as it comes closer than z
 * 1.3. Unlike the block scripts, a miss does not remove the component, so the check repeats every
 * frame until a hit or preGameOver. gameItemId picks the effect: 1 and 2 add an accelerate or
 * reverse-control script to MAIN_CONTROLLER, 3 adds a hammer, and 4 attaches Warp to the player.
 * Ids 5 to 8 add score and show a score popup. For every id but 4, a cracked-decal animation
 * replaces the item's look. The component then removes itself, so each item works at most once.
 */
using UnityEngine;

[System.Serializable]
public class BonusCollisions : MonoBehaviour
{
	private GameObject player;
	private GameObject flying;
	private AudioClip crash ;
	private GameObject BonusSnd;
	private GameObject ABonusSnd;
	private GameObject pickedCoinSnd;
	private GameObject objPlane003;
	
	private GameObject animCrash;
	private GameObject crackDecal;
	private bool detectCol;
	private GameObject mainCamera;
	private GameObject camPivot;
	private GameObject mainCont;
	private GameMaterials gameMaterialsComp;
	private GameObject ScorePlaneInfo;
	/// <summary>
	/// The item kind, read only by Update. Ids outside 1..8 trigger no effect but still get the
	/// shatter visuals.
	/// </summary>
	public int gameItemId;
	//----------------------------------------------------
	void Start ()
	{
		crackDecal = GameObject.Find("Decal");
		animCrash = GameObject.Find("Player/FlyingCrashPivot/FlyingCrash");
		player = GameObject.Find("Player");		
		flying = GameObject.Find("Player/Flying");	
		BonusSnd = GameObject.Find("Main Camera/BonusSound");
		ABonusSnd =GameObject.Find("Main Camera/AntiBonusSound");
		pickedCoinSnd = GameObject.Find("Main Camera/PickedCoin");
		detectCol = false;
		mainCamera = GameObject.Find("Main Camera");
		camPivot =  GameObject.Find("Player/CameraPivot");		
		mainCont = GameObject.Find("MAIN_CONTROLLER");
		gameMaterialsComp = (GameMaterials) mainCont.GetComponent("GameMaterials");
		ScorePlaneInfo = GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText/ScorePlaneInfo");
	}
	
	//----------------------------------------------------
	void Update ()
	{
		// The z threshold is 1.3, closer than the blocks' 1.8. detectCol is never reset, so one
		// overlap commits the pickup.
		if(!StaticVariables.preGameOver) 
		if(transform.position.z < 1.3f)
		{
			if (player.transform.position.x +0.2f < transform.position.x + 0.5f)	
				if (player.transform.position.x +0.2f > transform.position.x - 0.5f)	
					if (player.transform.position.y - 0.62f < transform.position.y + 0.5f)	
						if (player.transform.position.y - 0.62f > transform.position.y - 0.5f)	
						{
							detectCol = true;		
						}
			if (player.transform.position.x -0.2f < transform.position.x + 0.5f)	
				if (player.transform.position.x -0.2f > transform.position.x - 0.5f)	
					if (player.transform.position.y - 0.62f < transform.position.y + 0.5f)	
						if (player.transform.position.y - 0.62f > transform.position.y - 0.5f)	
						{
							detectCol = true;		
						}  
		}	
		if(detectCol)
		{		
			if(gameItemId==1)	
			{
				// A new effect is added only when neither effect is already on MAIN_CONTROLLER.
				// The sound plays either way.
				if(!(bool) mainCont.GetComponent("AB_Accelerate") && !(bool) mainCont.GetComponent("AB_ReverseControl"))
				mainCont.AddComponent<AB_Accelerate>();
				ABonusSnd.GetComponent<AudioSource>().Play();
			
			}
			if(gameItemId==2)
			{
				if(!(bool) mainCont.GetComponent("AB_Accelerate") && !(bool) mainCont.GetComponent("AB_ReverseControl"))
				mainCont.AddComponent<AB_ReverseControl>();
				
				ABonusSnd.GetComponent<AudioSource>().Play();
			}
			if(gameItemId==3)
			{
				// The hammer count is capped at 3. With 3 stored, a pickup gives 4, which is set
				// back to 3.
				StaticVariables.bonusHammer++;
				if(StaticVariables.bonusHammer>3) StaticVariables.bonusHammer = 3;
				BonusSnd.GetComponent<AudioSource>().Play();
			}
			
			if(gameItemId==4)
			{
				// Warp gets this item's object as its portal. The later Destroy(this) at the end
				// of Update runs again and has no further effect.
				player.AddComponent<Warp>();
				Warp WarpScript = (Warp) player.GetComponent("Warp");
				WarpScript.portal = this.gameObject;
				Destroy(this);
			}
			
			if(gameItemId==5)
			{
				// The popup material is made fully opaque again before showing a new value.
				float alpha = 1;
				Color parColor = ScorePlaneInfo.GetComponent<Renderer>().material.color;
				parColor.a =alpha;
				ScorePlaneInfo.GetComponent<Renderer>().material.color = parColor;
				
				
				// The texture offset y picks which row of the popup texture shows. It is 0.8 for
				// the 200-point coin, and the higher coins use 0.6, 0.4 and 0.2.
				float ypos = 0.8f;
				Vector2 curentPosT;
				curentPosT =ScorePlaneInfo.GetComponent<Renderer>().material.mainTextureOffset;
				curentPosT.y = ypos;
				ScorePlaneInfo.GetComponent<Renderer>().material.mainTextureOffset = curentPosT;
				
				// Any HideScoresBar already running is replaced with a new one, so each pickup
				// gets its own fresh component.
				if(ScorePlaneInfo.GetComponent("HideScoresBar") == null)
				ScorePlaneInfo.AddComponent<HideScoresBar>();
				else
				{
					Destroy(ScorePlaneInfo.GetComponent("HideScoresBar"));
					ScorePlaneInfo.AddComponent<HideScoresBar>();
				}
				// Score is added straight to the shared StaticVariables.playerScore.
				StaticVariables.playerScore+=200;
				
				pickedCoinSnd.GetComponent<AudioSource>().Play();
			}
			
			if(gameItemId==6)
			{
				float alpha = 1;
				Color parColor = ScorePlaneInfo.GetComponent<Renderer>().material.color;
				parColor.a =alpha;
				ScorePlaneInfo.GetComponent<Renderer>().material.color = parColor;
				
				
				float ypos = 0.6f;
				Vector2 curentPosT;
				curentPosT =ScorePlaneInfo.GetComponent<Renderer>().material.mainTextureOffset;
				curentPosT.y = ypos;
				ScorePlaneInfo.GetComponent<Renderer>().material.mainTextureOffset = curentPosT;
				
				if(ScorePlaneInfo.GetComponent("HideScoresBar") == null)
				ScorePlaneInfo.AddComponent<HideScoresBar>();
				else
				{
					Destroy(ScorePlaneInfo.GetComponent("HideScoresBar"));
					ScorePlaneInfo.AddComponent<HideScoresBar>();
				}
				
				StaticVariables.playerScore+=400;
				
				pickedCoinSnd.GetComponent<AudioSource>().Play();
			}
			
			if(gameItemId==7)
			{
				float alpha = 1;
				Color parColor = ScorePlaneInfo.GetComponent<Renderer>().material.color;
				parColor.a =alpha;
				ScorePlaneInfo.GetComponent<Renderer>().material.color = parColor;
				
				
				float ypos = 0.4f;
				Vector2 curentPosT;
				curentPosT =ScorePlaneInfo.GetComponent<Renderer>().material.mainTextureOffset;
				curentPosT.y = ypos;
				ScorePlaneInfo.GetComponent<Renderer>().material.mainTextureOffset = curentPosT;
				
				if(ScorePlaneInfo.GetComponent("HideScoresBar") == null)
				ScorePlaneInfo.AddComponent<HideScoresBar>();
				else
				{
					Destroy(ScorePlaneInfo.GetComponent("HideScoresBar"));
					ScorePlaneInfo.AddComponent<HideScoresBar>();
				}
				
				StaticVariables.playerScore+=1000;
				
				pickedCoinSnd.GetComponent<AudioSource>().Play();
			}
			
			if(gameItemId==8)
			{
				float alpha = 1;
				Color parColor = ScorePlaneInfo.GetComponent<Renderer>().material.color;
				parColor.a =alpha;
				ScorePlaneInfo.GetComponent<Renderer>().material.color = parColor;
				
				
				float ypos = 0.2f;
				Vector2 curentPosT;
				curentPosT =ScorePlaneInfo.GetComponent<Renderer>().material.mainTextureOffset;
				curentPosT.y = ypos;
				ScorePlaneInfo.GetComponent<Renderer>().material.mainTextureOffset = curentPosT;
				
				if(ScorePlaneInfo.GetComponent("HideScoresBar") == null)
				ScorePlaneInfo.AddComponent<HideScoresBar>();
				else
				{
					Destroy(ScorePlaneInfo.GetComponent("HideScoresBar"));
					ScorePlaneInfo.AddComponent<HideScoresBar>();
				}
				
				StaticVariables.playerScore+=2000;
				
				pickedCoinSnd.GetComponent<AudioSource>().Play();
			}
			
			// The portal keeps its own look. Every other item is replaced by a cracked-decal
			// animation that takes the item's rotation and material.
			if(gameItemId!=4)
			{
				GameObject crackedDecalA = null;
				crackedDecalA = Instantiate( gameMaterialsComp.decalCrackedAnim, new Vector3( transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				crackedDecalA.transform.eulerAngles = transform.eulerAngles;
				crackedDecalA.AddComponent<MoveCrackedDecal>();
				
				// Each child of the decal animation gets the item's current material, so the
				// shards look like the item.
				int cc = crackedDecalA.transform.childCount;
				
				for(int i=0; i<cc; i++)
					crackedDecalA.transform.GetChild(i).GetComponent<Renderer>().material = GetComponent<Renderer>().material;
					
				crackedDecalA.GetComponent<Animation>()["crash"].speed = 2;
				crackedDecalA.GetComponent<Animation>().Play();	
				
				// The item's own renderer switches to emptyMat while the decal copy plays.
				GetComponent<Renderer>().material = gameMaterialsComp.emptyMat;
			}
						
			Destroy(this);
		}
	}
	//----------------------------------------------------
	void CreateHologram (int anim)
	{
		GameObject hologramObj = null;
		// A hologram prefab is loaded by name from Resources. It is spawned at z −1000, then moved
		// under the Bone1 object at its local origin.
		hologramObj  = Instantiate( Resources.Load("Holo_yourdead", typeof(GameObject)), new Vector3(0, 0, -1000), Quaternion.identity) as GameObject;
		
		hologramObj.transform.parent = GameObject.Find("Bone1").transform;
		hologramObj.transform.localPosition = new Vector3(0, 0, 0);
		
		UpdateHologram UpdateHologram = (UpdateHologram) hologramObj.GetComponent("UpdateHologram");
 
	}
	//----------------------------------------------------
	void Main ()
	{

	}
	//----------------------------------------------------
}
