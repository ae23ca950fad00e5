/*
 * Plays the shield contact animation from its start. When it finishes, hides the shared contact
 * pivot and removes itself.
 */
using UnityEngine;

public class LaserContact : MonoBehaviour {

	public void Start () 
	{
		this.gameObject.GetComponent<Animation>().Stop();
		this.gameObject.GetComponent<Animation>().Play();
	}

	public void Update () 
	{
		if(!this.gameObject.GetComponent<Animation>().isPlaying)
		{
			StaticVariables.FlyingLaserContactPivot.SetActive(false);	
			Destroy(this);
		}
	}
}
