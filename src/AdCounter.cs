/*
 * Declares four static fields; its Start and Update are empty, so nothing in this class sets or
 * reads them.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable] public class AdCounter : MonoBehaviour {

public static int msgFullVerCounter;

public static int firstRunMenu;

public static float timer;
public static bool timerInit;

public virtual void Start () {
	}

// Update is called once per frame
public virtual void Update () {
}

public virtual void Main () {}
}
