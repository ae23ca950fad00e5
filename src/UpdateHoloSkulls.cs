/*
 * Empty MonoBehaviour whose Start, Update and Main hooks do nothing.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class UpdateHoloSkulls : MonoBehaviour
{
    public UpdateHoloSkulls() {}
    public virtual void Start() {}
    public virtual void Update() {}
    public virtual void Main() {}
}
