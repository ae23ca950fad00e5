/*
 * Each frame copies the shared city color into this renderer's material _Color.
 */
using System;
using UnityEngine;

[Serializable]
public class UpdateCityColors : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		GetComponent<Renderer>().material.SetColor("_Color", StaticVariables.cityCurrentColor);
	}
}
