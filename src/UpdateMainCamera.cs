/*
 * Each frame, unless StaticVariables.startEff is set, eases the camera toward target, closing a
 * fifth of the x and y gap and 3% of the z gap; with reflections on, it mirrors a second camera
 * below the y = 0 plane.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class UpdateMainCamera : MonoBehaviour
{
	public Transform target;
	private float destx;
	private float srcx;
	private float posx;
	private float desty;
	private float srcy;
	private float posy;
	private float destz;
	private float srcz;
	private float posz;
	private GameObject refCam;
	public virtual void Start()
	{
		if (StaticVariables.enabledReflections == 1)
		{
			refCam = GameObject.Find("ReflectionCamera");
		}
	}

	public virtual void Update()
	{
		if (!StaticVariables.startEff)
		{
			if (!target)
			{
				return;
			}
			srcx = transform.position.x;
			destx = target.position.x;
			// With the target 10 units ahead in x, the step is 2 this frame and 1.6 the next.
			posx = (destx - srcx) * 0.2f;
			srcy = transform.position.y;
			desty = target.position.y;
			posy = (desty - srcy) * 0.2f;
			srcz = transform.position.z;
			destz = target.position.z;
			posz = (destz - srcz) * 0.03f;
			transform.Translate(new Vector3(posx, posy, posz));
		}
		// refCam is looked up in Start only when reflections are on, so this block needs the same
		// flag.
		if (StaticVariables.enabledReflections == 1)
		{
			refCam.transform.position = new Vector3(transform.position.x, -transform.position.y, transform.position.z);
			refCam.transform.rotation = new Quaternion(-transform.rotation.x, transform.rotation.y, transform.rotation.z, transform.rotation.w);
			var rollAngle = 180;
			var angles = refCam.transform.eulerAngles;
			angles.z = rollAngle;
			refCam.transform.eulerAngles = angles;
		}
	}

	public virtual void Main()
	{
	}
}
