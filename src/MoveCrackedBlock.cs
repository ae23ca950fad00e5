/*
 * Moves a cracked block toward negative z. It starts at a tenth of game speed and eases up to full
 * speed over 2 s, then destroys itself past z -80.
 */
using UnityEngine;

public class MoveCrackedBlock : MonoBehaviour {

	private float speed;
	private float timer;

	public void Start ()
	{
		speed = 0.1f;
		timer = Time.time;
	}

	public void Update () 
	{
		if(!StaticVariables.paused)
		{
			// Lerp clamps its factor. After 1 s the factor is 0.5, so the block moves at 0.55 of
			// game speed; from 2 s on it moves at full speed.
			this.transform.Translate(new Vector3(0, 0, -StaticVariables.speed * Time.deltaTime * Mathf.Lerp(speed, 1.0f, (Time.time - timer)/2.0f)), Space.World);
			// check distance to delete bad objects. 
			if(transform.position.z < -80)
				if(gameObject)
				{
					Destroy(gameObject);
				}
		}
	}
}
