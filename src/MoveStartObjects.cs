/*
 * Moves start-area objects toward negative z at game speed per second, unless paused. Destroys
 * them past z -80.
 */
using UnityEngine;

public class MoveStartObjects : MonoBehaviour {

	public void Update () 
	{
		if(!StaticVariables.paused)
		{
			this.transform.Translate(new Vector3(0, 0, -StaticVariables.speed * Time.deltaTime), Space.World);
			
			if(transform.position.z < -80) 
				if(gameObject)
				{
					Destroy(gameObject);
				}		
		}
	}
}
