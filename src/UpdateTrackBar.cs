/*
 * Start loads the saved options from PlayerPrefs and shows them on the options screen. The two
 * volume levels and the sensitivity each size a bar object. The invert-axis setting picks the on
 * or off checkbox material, and the control type picks the matching plane material.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable] public class UpdateTrackBar : MonoBehaviour {

public GameObject volumeActive;
public GameObject volumeActive2;
public GameObject SensivityActive;
public GameObject InvertAxisCheckBox;
public GameObject ReflectionsCheckBox;

public GameObject TexQualityPlain;
public GameObject ControlTypePlain;


public GameObject ArrowLTQ;
public GameObject ArrowRTQ;

public GameObject ArrowLCT;
public GameObject ArrowRCT;

public Material CheckBoxOnMaterial;
public Material CheckBoxOffMaterial;

public Material arrowMaterial;
public Material arrow2Material;

public Material qualLowMaterial;
public Material qualMedMaterial;
public Material qualHigMaterial;
public Material qualUltMaterial;


public Material controlTypeGSensor;
public Material controlTypeTouch;


public int volumeSound;
public int volumeMusic;

public int SensivityValue;
public int InvertAxisCBValue;
public int ReflectionsCBValue;
public int TexQualityValue;
public int ControlTypeValue;

public Material infoTouch;
public Material infoButtons;

public GameObject controlTypeInfoPlane;


public GameObject statsMenu;

private Vector2 oldMouseHitPos;
private Vector2 deltaMouseHitPos;


private GameObject tempHitObject;

public GameObject statsBackBTN;
public GameObject infoBackBTN;

public virtual void Start () {


// GetInt returns 0 for a key never saved, so first runs show empty bars and unchecked boxes.
volumeSound=UnityEngine.PlayerPrefs.GetInt("Options_Audio_volumeSound");
// Mesh width and texture tiling both scale by value/8, so the texture is cropped, not stretched.
// The centre shifts by 5·(1 − value/8): value 4 gives scale 0.5 and x 2.5, value 8 gives scale 1
// and x 0.
Vector3 soundScale = volumeActive.transform.localScale; soundScale.x=volumeSound/8.0f; volumeActive.transform.localScale = soundScale;
Vector3 soundPos = volumeActive.transform.localPosition; soundPos.x=5-volumeSound/1.6f; volumeActive.transform.localPosition = soundPos;
Vector2 soundTex = volumeActive.GetComponent<Renderer>().material.mainTextureScale; soundTex.x=volumeSound/8.0f; volumeActive.GetComponent<Renderer>().material.mainTextureScale = soundTex;

volumeMusic=UnityEngine.PlayerPrefs.GetInt("Options_Audio_volumeMusic");
Vector3 musicScale = volumeActive2.transform.localScale; musicScale.x=volumeMusic/8.0f; volumeActive2.transform.localScale = musicScale;
Vector3 musicPos = volumeActive2.transform.localPosition; musicPos.x=5-volumeMusic/1.6f; volumeActive2.transform.localPosition = musicPos;
Vector2 musicTex = volumeActive2.GetComponent<Renderer>().material.mainTextureScale; musicTex.x=volumeMusic/8.0f; volumeActive2.GetComponent<Renderer>().material.mainTextureScale = musicTex;

SensivityValue=UnityEngine.PlayerPrefs.GetInt("Options_Controls_SensivityValue");
Vector3 sensScale = SensivityActive.transform.localScale; sensScale.x=SensivityValue/8.0f; SensivityActive.transform.localScale = sensScale;
Vector3 sensPos = SensivityActive.transform.localPosition; sensPos.x=5-SensivityValue/1.6f; SensivityActive.transform.localPosition = sensPos;
Vector2 sensTex = SensivityActive.GetComponent<Renderer>().material.mainTextureScale; sensTex.x=SensivityValue/8.0f; SensivityActive.GetComponent<Renderer>().material.mainTextureScale = sensTex;




// Only 1 shows the checked material; any other value shows unchecked.
InvertAxisCBValue=UnityEngine.PlayerPrefs.GetInt("Options_Controls_InvertAxisValue");

if(InvertAxisCBValue==1) InvertAxisCheckBox.GetComponent<Renderer>().material=CheckBoxOnMaterial;
else InvertAxisCheckBox.GetComponent<Renderer>().material=CheckBoxOffMaterial;



ControlTypeValue=UnityEngine.PlayerPrefs.GetInt("Options_Controls_ControlTypeValue");

// Only 0 and 1 change the plane; any other stored value leaves its current material.
if(ControlTypeValue==0) ControlTypePlain.GetComponent<Renderer>().material=controlTypeGSensor;
if(ControlTypeValue==1) ControlTypePlain.GetComponent<Renderer>().material=controlTypeTouch;

}	




public virtual void Main () {}
}
