/*
 * Moves this object toward negative z and destroys it past z -80. The shift is
 * StaticVariables.speed units per frame, not per second.
 */
using UnityEngine;

public class MoveObject : MonoBehaviour {

	public void Start () 
	{

	}

	public void Update () 
	{
		if(!StaticVariables.paused)
		{
			this.transform.Translate(new Vector3(0, 0, -StaticVariables.speed), Space.World);
			// check distance to delete bad objects. 
			if(transform.position.z < -80)
				if(gameObject)
				{
					Destroy(gameObject);
				}
		}
	}
}
