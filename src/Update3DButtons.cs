using UnityEngine;

/// <summary>
/// The main menu's controller on "MAIN CONTROLLER": the material ChangeMaterial swaps to, and the
/// flags MoveMenuItem clears while an item slides.
/// </summary>
[System.Serializable]
public class Update3DButtons : MonoBehaviour {

	public Material mat_btn_no;

	public static bool enabledRayCastFlag;
	public static bool enabledEscapeFlag;
}
