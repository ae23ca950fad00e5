/*
 * Each frame, turns the object to face the main camera's position.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class UpdateSprite : MonoBehaviour
{
	public virtual void Update()
	{
		transform.LookAt(Camera.main.transform.position, new Vector3(0, 0, 0));
	}

	public virtual void Main()
	{
	}
}
