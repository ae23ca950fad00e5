/*
 * Handles a physics collision on the player by running a crash sequence at once. It stops speed
 * and removes the Flying object. It plays the crash clip and places the player 1.7738710 in front
 * of whatever it hit. It lowers the camera pivot, moves the crack decal if one is set, and plays
 * the crash animation. It sets both preGameOver and gameOver.
 */
using UnityEngine;

[System.Serializable]
public class CheeckCollisions : MonoBehaviour
{
	public AudioClip crash ;
	private GameObject asrc;
	public GameObject animCrash;
	public GameObject crackDecal;
	//----------------------------------------------------
	void Start ()
	{
		asrc = GameObject.Find("Main Camera/AudioSRC");
		
		// The crash animation object is hidden until a collision shows it.
		animCrash.SetActive(false);
	}
	
	//----------------------------------------------------
	void OnCollisionEnter (Collision collision)
	{
		ContactPoint contact = collision.contacts[0];
		Vector3 posC = contact.point;
		
		if(GameObject.Find("Flying")) Destroy(GameObject.Find("Flying"));
		StaticVariables.speed=0;	
		
		if(!asrc.GetComponent<AudioSource>().isPlaying )
		if(asrc.GetComponent<AudioSource>().clip.loadState!=AudioDataLoadState.Unloaded)
		AudioSource.PlayClipAtPoint(crash, Camera.main.transform.position);
		

		transform.position = new Vector3( transform.position.x, transform.position.y, collision.gameObject.transform.position.z - 1.7738710f);
		
		
	   	float posY = -0.28f;
	   	Vector3 curentPos;
        curentPos =GameObject.Find("Player/CameraPivot").transform.localPosition;
	   	curentPos.y = posY ;
		
		GameObject.Find("Player/CameraPivot").transform.localPosition = curentPos;
		
		// The decal is optional. When set, it is placed 0.51 in front of the collided object.
		if(crackDecal)
			crackDecal.transform.position = new Vector3( collision.gameObject.transform.position.x, collision.gameObject.transform.position.y, collision.gameObject.transform.position.z - 0.51f);
		
		animCrash.SetActive(true);	
		animCrash.GetComponent<Animation>().Play();
		animCrash.GetComponent<Animation>()["Take 001"].speed = 1.5f;
		
		
		
		// preGameOver starts LastSteps as the other crashes do; each new contact repeats the whole
		// sequence.
		StaticVariables.preGameOver = true;
		// gameOver is set straight away here, while the block scripts set only preGameOver.
		StaticVariables.gameOver = true;
	}
	//----------------------------------------------------
	void Main ()
	{

	}
	//----------------------------------------------------
}
