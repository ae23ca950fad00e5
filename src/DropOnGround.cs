/*
 * After a 0.6 second delay, the object falls with speed growing by 30 units per second each
 * second. It is clamped at y 0.767. Once animFlying's animation has stopped, gameOver is set and
 * this component removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class DropOnGround : MonoBehaviour
{
    private float gravity;
    private float waitTimer;
    public GameObject animFlying;

    public virtual void Start()
    {
        gravity = 0;
        waitTimer = Time.time + 0.6f;
    }

    public virtual void Update()
    {
        if (Time.time > waitTimer)
        {
            gravity -= 30*Time.deltaTime;
            // If the object lands while the animation is still playing, it is snapped to the
            // ground again each frame until the animation ends.
            if (transform.position.y <= 0.767f)
            {
                gravity = 0;
                const float groundY = 0.767f;
                var position = transform.position;
                position.y = groundY;
                transform.position = position;
                if (!animFlying.GetComponent<Animation>().isPlaying)
                {
                    StaticVariables.gameOver = true;
                    Destroy(this);
                }
            }
            else
                transform.Translate(new Vector3(0, gravity*Time.deltaTime, 0));
        }
    }

    public virtual void Main()
    {
    }
}
