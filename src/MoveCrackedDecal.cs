/*
 * Same as the cracked block mover, but the ease to full game speed takes 0.6 s instead of 2 s.
 */
using UnityEngine;

public class MoveCrackedDecal : MonoBehaviour {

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
			// After 0.3 s the factor is 0.5, so the decal moves at 0.55 of game speed.
			this.transform.Translate(new Vector3(0, 0, -StaticVariables.speed * Time.deltaTime * Mathf.Lerp(speed, 1.0f, (Time.time - timer)/0.6f)), Space.World);
			// check distance to delete bad objects. 
			if(transform.position.z < -80)
				if(gameObject)
				{
					Destroy(gameObject);
				}
		}
	}
}
