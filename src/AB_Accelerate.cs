/*
 * Runs a timed speed-up event. Start spawns two pairs of holograms and sets absolute timers 3 s
 * and 20 s ahead. Each unpaused frame, AccelerationEffect moves through phases keyed on those
 * timers. First the main music slows and fades out. Then the other track plays while speed climbs
 * and the city colour blends over. Later speed eases down and colours and tracks cross-fade back,
 * and 24 s in the component resets the audio and destroys itself.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable] public class AB_Accelerate : MonoBehaviour {

private float nowTime;
private float timerStart;
private float timerStop;
private GameObject poly;
private float cityColLerp;
private GameObject mainCont;
private GameMaterials mainContComponent;
private Material curMat;

	/// <summary>
	/// Each flag is 0 until its one-time audio switch has run and 1 afterward, so Pause and Play
	/// are called once instead of every frame.
	/// </summary>
	private int flagABMusicStart;	// флаги для обработки событий изменения музыки

	private int flagABMusicStop;

private GameMaterials GameMatComp;


public virtual void Start () {
nowTime=UnityEngine.Time.time;
poly=UnityEngine.GameObject.Find("Decal");
cityColLerp=0;
mainCont=UnityEngine.GameObject.Find("MAIN_CONTROLLER");
mainContComponent=(GameMaterials)mainCont.GetComponent("GameMaterials");


timerStart=nowTime+3;
timerStop=nowTime+20;

curMat=mainContComponent.holoMatYourdead;
// Random.Range(0,2) returns 0 or 1, so either message is equally likely; the skulls pair follows 2
// s later on the timeSinceLevelLoad clock, not on Time.time like the phase timers.
if (UnityEngine.Random.Range(0,2)==1)curMat=mainContComponent.holoMatGoodluck;

CreateHologram(curMat, 0, 56, UnityEngine.Time.timeSinceLevelLoad+2);
CreateHologram(mainContComponent.holoMatSkulls, UnityEngine.Time.timeSinceLevelLoad+2, 56, UnityEngine.Time.timeSinceLevelLoad+10);


	flagABMusicStart = 0;

	flagABMusicStop = 0;

	this.GameMatComp = (GameMaterials)UnityEngine.GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials");

}

public virtual void Update () {
nowTime=UnityEngine.Time.time;

// nowTime is refreshed before the pause check; no phase logic runs while paused, but the timers
// are absolute, so the next unpaused frame compares them against current time.
if(!StaticVariables.paused) AccelerationEffect();

}

public virtual void AccelerationEffect () {
// Until the track switch, progress falls from 1 at Start to 0 at timerStart: 1.5 s in it is (3 −
// 1.5)/3 = 0.5, giving half of musicVolume·0.125 and pitch 0.5; Lerp clamps its factor, pitch gets
// progress directly.
if (this.flagABMusicStart == 0) {

            float progress =UnityEngine.Mathf.Abs(timerStart - nowTime)/3;

            this.GameMatComp.MainMusic.volume = UnityEngine.Mathf.Lerp(0.0f, StaticVariables.musicVolume * 0.125f, progress);

	        this.GameMatComp.MainMusic.pitch = progress;

        	}
	

		if(nowTime>timerStart)	//если текущее время больше, чем время старта ускорения
			{


				if (this.flagABMusicStart == 0) {

					this.flagABMusicStart=1;

					this.GameMatComp.MainMusic.Pause();

					this.GameMatComp.AntibonusMusic.Play();


				}


				// Speed changes by a fixed amount per frame, not per second, so the climb rate
				// depends on frame rate.
				if(StaticVariables.speed<(120))	//увеличить скорость на 2 единицы, пока она меньше, чем 120
					StaticVariables.speed+=2;
				
				if(cityColLerp<1)
					{
					cityColLerp+= 2*UnityEngine.Time.deltaTime;	//если введенный коэффициент меньше 1 (большего значения), то увеличить его
					
					StaticVariables.cityCurrentColor =Color32.Lerp(StaticVariables.cityBasicColor, StaticVariables.cityColorSecond, cityColLerp); //поменять цвет города плавн
					}
				// Pushing timerStart far ahead ends this phase 4 s after it began; the fade block
				// above stays off because it tests the flag, not the timer.
				if(nowTime>(timerStart+4))timerStart=9999999;	//если время старта ускорения меньше/равно текущему +4, то установить таймер старта (начала увеличения множителя ускорения) на 9999999

			} 

	
		if(nowTime>timerStop) //если текущее время больше, чем время окончания ускорения
			{
			// The main track restarts only on the first frame of this phase in which speed is
			// still above 60.
			if(StaticVariables.speed>60) {

					StaticVariables.speed-=1; //если текущая скорость больше, чем 60, то вычесть 1

					if (this.flagABMusicStop == 0) {

						this.flagABMusicStop = 1;

						this.GameMatComp.MainMusic.Play();	

					}
			}
			
			if(cityColLerp>0)
				{
				// Falling at 1 per second, the blend returns to 0 in about a second while the
				// tracks cross-fade: at 0.25 the other track plays at a quarter of
				// musicVolume·0.125, the main one at three quarters with pitch 0.75.
				cityColLerp-= 1*UnityEngine.Time.deltaTime;	//если введенный коэффициент больше 0, то уменьшить его
				StaticVariables.cityCurrentColor =Color32.Lerp(StaticVariables.cityBasicColor, StaticVariables.cityColorSecond, cityColLerp); //поменять цвет города плавно
				
				this.GameMatComp.AntibonusMusic.volume= UnityEngine.Mathf.Lerp(0.0f, StaticVariables.musicVolume * 0.125f, cityColLerp);

		        this.GameMatComp.MainMusic.volume= UnityEngine.Mathf.Lerp(StaticVariables.musicVolume * 0.125f, 0.0f, cityColLerp);

		        this.GameMatComp.MainMusic.pitch = UnityEngine.Mathf.Lerp(1.0f, 0.0f, cityColLerp);
				}
				
			
			if(nowTime>(timerStop+4))
						{
						timerStop=9999999;	//если время окончания ускорения меньше/равно текущему +4, то установить таймер окончания (начала уменьшения множителя ускорения) на 9999999
						this.GameMatComp.MainMusic.volume=StaticVariables.musicVolume * 0.125f;
			            this.GameMatComp.MainMusic.pitch=1.0f;

			            this.GameMatComp.AntibonusMusic.volume=StaticVariables.musicVolume * 0.125f;
			            this.GameMatComp.AntibonusMusic.pitch=1.0f;

			            this.GameMatComp.AntibonusMusic.Stop();

						Destroy(this);	//и уничтожить этот скрипт!
						}
			}
}

/// <summary>
/// Clones the Decal object twice with the given material and UpdateHologram timing; scale is set
/// before parenting to Bone2, and assigning parent keeps world scale, while localPosition, set
/// afterward, is relative to Bone2.
/// </summary>
public virtual void CreateHologram(Material mat, float st, float sp, float sst) {

            GameObject decalPoly1 = UnityEngine.Object.Instantiate<GameObject>(poly, new Vector3(0.0f, 0.0f, 0.0f), UnityEngine.Quaternion.identity);
            decalPoly1.transform.localScale=new Vector3(56, 14, 14);
			decalPoly1.GetComponent<Renderer>().material=mat;
			decalPoly1.AddComponent<UpdateHologram>();
			decalPoly1.transform.parent=UnityEngine.GameObject.Find("Bone2").transform;
			decalPoly1.transform.localPosition=new Vector3(20.0f, 27.5f, 7.0f);
			UpdateHologram decalPoly1Component=(UpdateHologram)decalPoly1.GetComponent("UpdateHologram");
			decalPoly1Component.startTime=st;
			decalPoly1Component.stopPosition=sp;
			decalPoly1Component.sStartTime=sst;
			decalPoly1Component.Vec3=new Vector3(20.0f, 27.5f, 7.0f);
			
			decalPoly1Component.Vec3rot=new Vector3(90.0f, 0.0f, 0.0f);
			
			
			GameObject decalPoly2 = UnityEngine.Object.Instantiate<GameObject>(poly, new Vector3(0.0f, 0.0f, 0.0f), UnityEngine.Quaternion.identity);
            decalPoly2.transform.localScale=new Vector3(56, 14, 14);
			decalPoly2.GetComponent<Renderer>().material=mat;
			decalPoly2.AddComponent<UpdateHologram>();
			decalPoly2.transform.parent=UnityEngine.GameObject.Find("Bone2").transform;
			decalPoly2.transform.localPosition=new Vector3(20.0f, 27.5f, 7.0f);
			
			UpdateHologram decalPoly2Component=(UpdateHologram)decalPoly2.GetComponent("UpdateHologram");
			decalPoly2Component.startTime=st;
			decalPoly2Component.stopPosition=sp;
			decalPoly2Component.sStartTime=sst;
			// The second clone gets Vec3 with Y negated and a flipped Vec3rot, mirroring the
			// first.
			decalPoly2Component.Vec3=new Vector3(20.0f, -27.5f, 7.0f);
			decalPoly2Component.Vec3rot=new Vector3(-90.0f, 0.0f, 180.0f);

}




public virtual void Main () {}
}
