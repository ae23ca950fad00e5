/*
 * Drifts a building toward negative world z at the shared speed while the game is neither starting
 * nor paused, and destroys it past z -500. Start picks a random offset and records the scale.
 * MoveBackward and PositionObject work with a bone-relative Vec3, but Update moves the transform
 * directly in world space.
 */
using System;
using UnityEngine;

[Serializable]
public class UpdateBuilding : MonoBehaviour
{
	private int bone2 = 1;

	private string boneName2;

	private float factor = 1f;

	private Vector3 Vec3 = new Vector3(0f, 0f, 0f);

	private int Posz;

	private Vector3 moveVector = Vector3.zero;

	private float tempDist;

	private Quaternion rotation = Quaternion.identity;

	private Vector3 vectorScaleEnd = Vector3.zero;

	private Vector3 vectorScaleStart = Vector3.zero;

	public virtual void Start()
	{
		Vec3 = new Vector3(0f, UnityEngine.Random.Range(-150, 150), UnityEngine.Random.Range(-100, 0));
		// Keeps the random y at least 36 from zero by pushing nearer values out to ±55. The values
		// -36 and 36 themselves stay as they are.
		if (Vec3.y > -36f && Vec3.y < 0f)
		{
			Vec3.y = -55f;
		}
		if (Vec3.y < 36f && Vec3.y >= 0f)
		{
			Vec3.y = 55f;
		}
		vectorScaleEnd = transform.localScale;
		vectorScaleStart = vectorScaleEnd * 0.01f;
	}

	public virtual void Update()
	{
		if (!StaticVariables.startEff && !StaticVariables.paused)
		{
			transform.Translate(new Vector3(0f, 0f, 0f - StaticVariables.speed * Time.deltaTime), Space.World);
			if (!(transform.position.z >= -500f))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void MoveBackward(float speed)
	{
		Vec3 += new Vector3(speed, 0f, 0f);
		if (!(Vec3.x <= 0f))
		{
			tempDist = Mathf.Abs(Vec3.x);
			float newX = transform.localPosition.x - tempDist;
			Vector3 localPosition = transform.localPosition;
			localPosition.x = newX;
			transform.localPosition = localPosition;
			// Setting parent keeps the world position, so the local x read on the next line is
			// already in the new parent's space.
			transform.parent = transform.parent.parent;
			Vec3.x = transform.localPosition.x + tempDist + speed;
		}
		transform.localPosition = new Vector3(0f, 0f, 0f) + Vec3;
	}

	public virtual void PositionObject(GameObject go, int boneNumber, Vector3 vector)
	{
		Vec3 = vector;
		bone2 = boneNumber;
		go.transform.parent = GameObject.Find("Bone" + boneNumber).transform;
		go.transform.localPosition = Vec3;
	}
}
