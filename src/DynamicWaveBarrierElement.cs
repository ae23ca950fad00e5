/*
 * Moves local z between 0.5 and 2.5 along a sine of time, where offset shifts the phase and factor
 * sets the rate; at sin 0 the depth is 1.5.
 */
using System;
using UnityEngine;

[Serializable]
public class DynamicWaveBarrierElement : MonoBehaviour
{
    public float offset;
    public float factor;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        var depth = Mathf.Lerp(0.5f, 2.5f, (Mathf.Sin((Time.time + offset)*factor) + 1)/2);
        var position = transform.localPosition;
        position.z = depth;
        transform.localPosition = position;
    }

    public virtual void Main()
    {
    }
}
