/*
 * Each frame, checks a laser's position against the player and reacts once on a hit. With more
 * than 20000 points, the hit spends them on a shield; otherwise it starts the pre-game-over crash.
 * Either branch then removes this component.
 */
using UnityEngine;

public class LaserCollisions : MonoBehaviour {

	private GameObject player;
	private GameObject flying;

	private AudioClip crash;
	public int laserType;

	private GameObject LaserSnd;
	private GameObject ShieldSnd;
	private GameObject FlyingLaserCrashPivot;
	private GameObject animCrash;
	private GameObject crackDecal;
	private Transform beam;

	private bool detectCol;
	private GameObject mainCamera;
	private GameObject camPivot;
	private GameObject crackedBlockAnim;
	private GameObject mainCont;
	private GameObject ScorePlaneInfo;

	public void Start () 
	{
		animCrash = GameObject.Find("Player/FlyingLaserCrashPivot/FlyingLaserCrash");
		FlyingLaserCrashPivot = GameObject.Find("Player/FlyingLaserCrashPivot");
		
		player = GameObject.Find("Player");
		flying = GameObject.Find("Player/Flying");
		
		LaserSnd = GameObject.Find("Main Camera/LaserSound");
		ShieldSnd = GameObject.Find("Main Camera/ShieldSound");

		detectCol = false;
		mainCamera = GameObject.Find("Main Camera");
		camPivot = GameObject.Find("Player/CameraPivot");

		crackedBlockAnim = GameObject.Find("CrackedBlockAnim");
		mainCont = GameObject.Find("MAIN_CONTROLLER");
		ScorePlaneInfo = GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText/ScorePlaneInfo");
	}

	public void Update () 
	{ 

		if(!StaticVariables.preGameOver)
		{
			// Type 1 hits when the laser is within 1.3 in z and its height is 0.3 to 0.75 below
			// the player. Type 2 hits when it is within 0.35 of the player's x.
			if(laserType == 1)
				if(transform.position.z < 1.3f)
					if(transform.position.y < player.transform.position.y - 0.3f)
						if(transform.position.y > player.transform.position.y - 0.75f)
						detectCol = true;
			if(laserType == 2)
				if(transform.position.z < 1.3f)
					if(transform.position.x < player.transform.position.x + 0.35f)
						if(transform.position.x > player.transform.position.x - 0.35f)
						detectCol = true;
		
		}

		// detectCol is never cleared, so a hit found before preGameOver is still acted on after.
		if(detectCol)
		{
			// A score of 25000 survives and drops to 5000; exactly 20000 or less ends the run.
			if((StaticVariables.playerScore > 20000))
			{

				LaserContact laserClassRemove1; 
				// The score info plane is made fully opaque and reset to texture row y=0 so the
				// fade can start over.
				Color ScoreTextColor1 = ScorePlaneInfo.GetComponent<Renderer>().material.color;
				ScoreTextColor1.a = 1.0f; 
				ScorePlaneInfo.GetComponent<Renderer>().material.color = ScoreTextColor1;		
				Vector2 scoreTexOffset = ScorePlaneInfo.GetComponent<Renderer>().material.mainTextureOffset;
				scoreTexOffset.y = 0;
				ScorePlaneInfo.GetComponent<Renderer>().material.mainTextureOffset = scoreTexOffset;		

				// Any existing fader is swapped for a new one, so its Start resets alpha and
				// position again.
				if(ScorePlaneInfo.GetComponent("HideScoresBar") == null)
					ScorePlaneInfo.AddComponent<HideScoresBar>();
				else
				{
					Destroy(ScorePlaneInfo.GetComponent("HideScoresBar"));
					ScorePlaneInfo.AddComponent<HideScoresBar>();
				}

				StaticVariables.playerScore-=20000;
				StaticVariables.FlyingLaserContactPivot.SetActive(true);
				ShieldSnd.GetComponent<AudioSource>().Play();
				// Replacing LaserContact makes its Start replay the contact animation from the
				// beginning.
				laserClassRemove1 = (LaserContact)StaticVariables.FlyingLaserContactPivot.transform.GetChild(0).gameObject.GetComponent("LaserContact");
				Destroy(laserClassRemove1);
				StaticVariables.FlyingLaserContactPivot.transform.GetChild(0).gameObject.AddComponent<LaserContact>(); 
				Destroy(this);
			}
			else
			{
				flying.SetActive(false);

				// The accelerate behaviour is swapped for Decelerate, and any reverse-control
				// effect is removed.
				AB_Accelerate acc;
				AB_ReverseControl rev;

				acc = (AB_Accelerate)mainCont.GetComponent("AB_Accelerate");
				Destroy(acc);
				mainCont.AddComponent<Decelerate>();

				rev = (AB_ReverseControl)mainCont.GetComponent("AB_ReverseControl");
				if(rev)
					Destroy(rev);

				// The laser death counter lasts across sessions; it starts at 0 when the key is
				// missing.
				int tempCntLaserDie = PlayerPrefs.GetInt("Statistics_DeathByLaser");
				tempCntLaserDie++;
				PlayerPrefs.SetInt("Statistics_DeathByLaser", tempCntLaserDie);

				LaserSnd.GetComponent<AudioSource>().Play();
				// Setting preGameOver stops the checks above, the score text updates, and
				// steering, and it triggers LastSteps.
				StaticVariables.preGameOver = true;

				StaticVariables.FlyingLaserCrashPivot.SetActive(true);

				StaticVariables.FlyingLaserCrashPivot.transform.GetChild(0).gameObject.AddComponent<LaserColCrash>(); 

				Destroy(this);
			}
		}
	}
}
