/*
 * Moves this object toward negative z at the shared game speed per second, unless paused. It
 * destroys the object once z is below -80.
 */
using UnityEngine;

public class MoveBonusFlare : MonoBehaviour {

	public void Start () 
	{

	}

	public void Update () 
	{
		if(!StaticVariables.paused)
		{
			this.transform.Translate(new Vector3(0, 0, -StaticVariables.speed * Time.deltaTime), Space.World);
			// check distance to delete bad objects. 
			if(transform.position.z < -80)
				if(gameObject)
				{
					Destroy(gameObject);
				}
		}
	}
}
