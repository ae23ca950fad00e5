/*
 * Moves an element's local y along a sine of time, with a random 0 to 10 second phase so that
 * elements move out of step. A single slider sweeps -3.5 to 3.5. In double mode, side 1 covers
 * -3.5 to -0.5 and side 0 covers 0.5 to 3.5, both at twice the rate, leaving a gap between them.
 * Other side values leave y unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class DynamicSlideBarrierElement : MonoBehaviour
{
    public float factor;
    public float type;
    public bool doubleSlide;
    public int side;
    private float offset;
    private float factor2;

    public virtual void Start()
    {
        offset = UnityEngine.Random.Range(0, 10f);
        factor2 = factor*2;
    }

    public virtual void Update()
    {
        if (!doubleSlide)
        {
            // (sin + 1)/2 maps the sine to 0..1; for example, sin 0 gives 0.5 and a height of 0.
            var height = Mathf.Lerp(-3.5f, 3.5f, (Mathf.Sin((Time.time + offset)*factor) + 1)/2);
            var position = transform.localPosition;
            position.y = height;
            transform.localPosition = position;
        }
        else
        {
            if (side == 1)
            {
                var height = Mathf.Lerp(-3.5f, -0.5f, (Mathf.Sin((Time.time + offset)*factor2) + 1)/2);
                var position = transform.localPosition;
                position.y = height;
                transform.localPosition = position;
            }
            if (side == 0)
            {
                var height = Mathf.Lerp(0.5f, 3.5f, (Mathf.Sin((Time.time + offset)*factor2) + 1)/2);
                var position = transform.localPosition;
                position.y = height;
                transform.localPosition = position;
            }
        }
    }

    public virtual void Main()
    {
    }
}
