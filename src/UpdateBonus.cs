/*
 * Carries a bonus object backward along a chain of parented bones while the game is neither
 * starting nor paused, and destroys it once its world z drops below -2. Vec3 holds the offset in
 * the current bone's space. MoveBackward grows its x and climbs to the parent bone whenever x
 * turns positive. PositionObject sets the starting bone and offset.
 */
using System;
using UnityEngine;

[Serializable]
public class UpdateBonus : MonoBehaviour
{
	private int bone2 = 1;

	private string boneName2;

	private float factor = 1f;

	public Vector3 Vec3 = new Vector3(0f, 0f, 0f);

	public Vector3 Vec3rot = new Vector3(0f, 0f, 0f);

	private int Posz;

	private Vector3 moveVector = Vector3.zero;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!StaticVariables.startEff && !StaticVariables.paused)
		{
			MoveBackward(StaticVariables.speed * Time.deltaTime);
			if (!(transform.position.z >= -2))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void MoveForward(float speed)
	{
		Vec3 -= new Vector3(speed, 0f, 0f);
		// Passing below the first child's x drops the object one level down. For example, a child
		// at -5 and a Vec3.x of -7 give -2 under the child.
		if (!(Vec3.x >= transform.parent.GetChild(0).localPosition.x))
		{
			Vec3.x = 0f - Mathf.Abs(transform.parent.GetChild(0).localPosition.x - Vec3.x);
			transform.parent = transform.parent.GetChild(0);
		}
		transform.localPosition = new Vector3(0f, 0f, 0f) + Vec3;
		transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	public virtual void MoveBackward(float speed)
	{
		Vec3 += new Vector3(speed, 0f, 0f);
		// Once past the bone's origin, carry on in the parent's space from this bone's offset plus
		// the overshoot, then re-parent one level up.
		if (!(Vec3.x <= 0f))
		{
			Vec3.x = transform.parent.localPosition.x + Vec3.x;
			transform.parent = transform.parent.parent;
		}
		transform.localPosition = new Vector3(0f, 0f, 0f) + Vec3;
		transform.localEulerAngles = Vec3rot;
		float parentTilt;
		if (transform.parent.parent != null)
		{
			parentTilt = 0f - transform.parent.parent.localEulerAngles.z;
		}
		else
		{
			parentTilt = 0f;
		}
		// The tilt fades with distance from the bone origin: an x of -10 gives t = 0.5, and from
		// 20 on the rotation is just Vec3rot.
		transform.localRotation = Quaternion.Lerp(Quaternion.Euler(parentTilt, Vec3rot.y, Vec3rot.z), Quaternion.Euler(Vec3rot), Mathf.Abs(transform.localPosition.x) / 20f);
	}

	public virtual void PositionObject(GameObject go, int boneNumber, Vector3 vector)
	{
		Vec3 = vector;
		bone2 = boneNumber;
		go.transform.parent = GameObject.Find("Bone" + boneNumber).transform;
		go.transform.localPosition = Vec3;
	}
}
