/*
 * Shows a plane fully opaque for 5 s, fades it out over the next second, then removes its collider
 * and this script.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable] public class UpdateControlTypePlane : MonoBehaviour {

private float timer;
private float alpha;

public int hide;

public virtual void Start () {



timer=UnityEngine.Time.time;

hide=0;

float alpha = 1.0f;
Color c = GetComponent<Renderer>().material.color; c.a = alpha;  GetComponent<Renderer>().material.color = c; 
}

public virtual void Update () {

if(UnityEngine.Time.time-timer>5)
		{
		// Alpha equals 6 minus elapsed time: 5.5 s gives 0.5, and past 6 s it drops below 0, which
		// triggers the removal below.
		alpha=timer-UnityEngine.Time.time+6;
		
		Color c = GetComponent<Renderer>().material.color; c.a = alpha;  GetComponent<Renderer>().material.color = c; 
		
		}	

if(alpha<0)
	{
	Destroy(GetComponent<Collider>());
	Destroy(this);
	}

}




public virtual void Main () {}
}
