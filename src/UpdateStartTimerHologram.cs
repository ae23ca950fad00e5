/*
 * Moves an object along the local x offset Vec3 while hopping it down or up a chain of parent
 * transforms. It advances at a speed chosen from its z position and two start times, drifts back
 * by the global game speed, and is destroyed past z 300. Nothing moves while paused.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class UpdateStartTimerHologram : MonoBehaviour
{
	public float startTime;
	public float sStartTime;
	public float stopPosition;
	public Vector3 Vec3;
	private float moveSpeed;
	public UpdateStartTimerHologram()
	{
		Vec3 = new Vector3(20, 27.5f, 7);
	}

	public virtual void Start()
	{
		moveSpeed = 0;
	}

	public virtual void Update()
	{
		if (!StaticVariables.paused)
		{
			// Later checks override earlier ones, so after sStartTime the speed is 180 whatever
			// the position.
			if (transform.position.z < stopPosition && Time.timeSinceLevelLoad > startTime)
			{
				moveSpeed = 48;
			}
			if (transform.position.z > stopPosition)
			{
				moveSpeed = 6;
			}
			if (Time.timeSinceLevelLoad > sStartTime)
			{
				moveSpeed = 180;
			}
			MoveForward(gameObject, moveSpeed * Time.deltaTime);
			MoveBackward(gameObject, StaticVariables.speed * Time.deltaTime);
			if (transform.position.z > 300)
			{
				Destroy(gameObject);
			}
		}
	}

	public virtual void MoveForward(GameObject go, float speed)
	{
		Vec3 -= new Vector3(speed, 0, 0);
		// Once past the parent's first child, for example with the child at -10 and Vec3.x at -12,
		// the offset becomes -2 under that child.
		if (Vec3.x < go.transform.parent.GetChild(0).localPosition.x)
		{
			Vec3.x = -Mathf.Abs(go.transform.parent.GetChild(0).localPosition.x - Vec3.x);
			go.transform.parent = go.transform.parent.GetChild(0);
		}
		go.transform.localPosition = new Vector3(0, 0, 0) + Vec3;
	}

	public virtual void MoveBackward(GameObject go, float speed)
	{
		Vec3 += new Vector3(speed, 0, 0);
		// A positive offset means the sign has gone back past its parent, so it is moved up two
		// levels and the offset is the old parent's position plus the overshoot.
		if (!(Vec3.x <= 0))
		{
			// With the parent at local x -4 and an overshoot of 1, the new offset is -3.
			Vec3.x = go.transform.parent.localPosition.x + Vec3.x;
			go.transform.parent = transform.parent.parent;
		}
		go.transform.localPosition = new Vector3(0, 0, 0) + Vec3;
	}

	public virtual void Main()
	{
	}
}
