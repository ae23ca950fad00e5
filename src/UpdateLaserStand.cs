/*
 * Sweeps the beams of a laser stand back and forth along a sine wave while the game isn't paused.
 * Start picks the beam children and their ranges from laserType. Type 1 moves child 2 in local y
 * over 0..3; type 2 moves child 1 in local x over -3.6..3.6 and destroys child 0; type 3 moves
 * child 0 in y and child 1 in x with those same ranges. Any other value moves nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class UpdateLaserStand : MonoBehaviour {

private Transform beamV;
private float minLaserPosV;
private float maxLaserPosV;
private Transform beamH;
private float minLaserPosH;
private float maxLaserPosH;

/// <summary>
/// Angular speed of the sweep; with 5, a full back-and-forth takes about 1.26 seconds.
/// </summary>
public float factor = 5;
public int laserType = 0;

public virtual void Start() {	
	
if(laserType == 1){
beamH = gameObject.transform.GetChild(2);
minLaserPosH = 0;
maxLaserPosH = 3;  
}

if(laserType == 2){
beamV = gameObject.transform.GetChild(1);
Destroy(gameObject.transform.GetChild(0).gameObject);
minLaserPosV = -3.6f;
maxLaserPosV = 3.6f; 
}

if(laserType == 3){
beamH = gameObject.transform.GetChild(0);
minLaserPosH = 0;
maxLaserPosH = 3;  

beamV = gameObject.transform.GetChild(1);
minLaserPosV = -3.6f;
maxLaserPosV = 3.6f; 
}
}

public virtual void Update() 
{
	if(!StaticVariables.paused)
	{
	if(laserType == 1){
	// (sin + 1) / 2 maps the wave onto 0..1, so when sin is 0 the beam sits at 1.5, midway through
	// 0..3.
	float angleBeamH = Mathf.Lerp(minLaserPosH, maxLaserPosH, (Mathf.Sin (Time.time*factor)+1)/2);
	Vector3 localPositionH = beamH.localPosition;
	localPositionH.y = angleBeamH;
	beamH.localPosition = localPositionH;
	}
	
	if(laserType == 2){	
	float angleBeamV = Mathf.Lerp(minLaserPosV, maxLaserPosV, (Mathf.Sin (Time.time*factor)+1)/2);
	Vector3 localPositionV = beamV.localPosition;
	localPositionV.x = angleBeamV;
	beamV.localPosition = localPositionV;
	}
	
	if(laserType == 3){
	float angleBeamH = Mathf.Lerp(minLaserPosH, maxLaserPosH, (Mathf.Sin (Time.time*factor)+1)/2);
	Vector3 localPositionH = beamH.localPosition;
	localPositionH.y = angleBeamH;
	beamH.localPosition = localPositionH;	

	float angleBeamV = Mathf.Lerp(minLaserPosV, maxLaserPosV, (Mathf.Sin (Time.time*factor)+1)/2);
	Vector3 localPositionV = beamV.localPosition;
	localPositionV.x = angleBeamV;
	beamV.localPosition = localPositionV;	
	}
	}
}	
	
		
}
