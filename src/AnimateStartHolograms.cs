/*
 * Swings three start-screen holograms open, the left and right ones about Y to −90 and +90 degrees
 * and the centre one about X to −90. The centre and right ones each start after their own random
 * delay.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable] public class AnimateStartHolograms : MonoBehaviour {

private float wait1;
private float wait2;
private float timer;

private GameObject left;
private GameObject center;
private GameObject right;

public virtual void Start () {
wait1=UnityEngine.Random.Range(0.1f,0.3f);
wait2=UnityEngine.Random.Range(0.1f,0.3f);
timer=UnityEngine.Time.time;

left=UnityEngine.GameObject.Find("StartHolograms/HoloLeft");
center=UnityEngine.GameObject.Find("StartHolograms/HoloCenter");
right=UnityEngine.GameObject.Find("StartHolograms/HoloRight");

}


public virtual void Update () {

if(UnityEngine.Time.time-timer>0)
	left.transform.localEulerAngles=new Vector3(0.0f, Mathf.Lerp(0.0f, -90.0f, (UnityEngine.Time.time-timer)*1.8f), 0.0f);
if(UnityEngine.Time.time-timer-wait1>0)
	center.transform.localEulerAngles=new Vector3(Mathf.Lerp(0.0f, -90.0f, (UnityEngine.Time.time-timer-wait1)*2.1f), 0.0f, 0.0f);
if(UnityEngine.Time.time-timer-wait2>0)
	right.transform.localEulerAngles=new Vector3(0.0f, Mathf.Lerp(0.0f, 90.0f, (UnityEngine.Time.time-timer-wait2)*1.9f), 0.0f);


}



public virtual void Main () {}
}
