/*
 * A component whose Start, Update and Main methods all have empty bodies.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class UpdatePlayerShadowProj : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
