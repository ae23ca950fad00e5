/*
 * Reverses the player's controls for a timed stretch, with the same hologram, timer and audio
 * cross-fade scheme as the speed-up event. Three seconds after Start the other track takes over,
 * the control direction becomes −1 and the city colour blends over. At 20 s control returns to 1
 * and colours and music fade back. StaticVariables.ABRCIsNow is true from Start until the
 * component destroys itself 24 s in, and Update runs the effect with no pause check.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable] public class AB_ReverseControl : MonoBehaviour {

private float nowTime;
private float timerStart;
private float timerStop;

private GameObject poly;

private float cityColLerp;

private GameObject mainCont;
private GameMaterials mainContComponent;
private Material curMat;

	/// <summary>
	/// Each flag goes from 0 to 1 once its one-time audio switch runs, so Pause and Play fire only
	/// once.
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

curMat=mainContComponent.holoMatYourdead;
if (UnityEngine.Random.Range(0,2)==1)curMat=mainContComponent.holoMatGoodluck;

timerStart=nowTime+3;
timerStop=nowTime+20;

CreateHologram(curMat, 0, 56, UnityEngine.Time.timeSinceLevelLoad+2);
CreateHologram(mainContComponent.holoMatSkulls, UnityEngine.Time.timeSinceLevelLoad+2, 56, UnityEngine.Time.timeSinceLevelLoad+10);

StaticVariables.ABRCIsNow=true;

flagABMusicStart = 0;

flagABMusicStop = 0;

this.GameMatComp = (GameMaterials)UnityEngine.GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials");
}

public virtual void Update () {
nowTime=UnityEngine.Time.time;
ReverseControl();

}


public virtual void ReverseControl () {

if (this.flagABMusicStart == 0) {

            // Before the switch, progress falls from 1 at Start to 0 at timerStart, for example
            // 0.5 at 1.5 s, fading main music volume and pitch together.
            float progress =UnityEngine.Mathf.Abs(timerStart - nowTime)/3;

            this.GameMatComp.MainMusic.volume = UnityEngine.Mathf.Lerp(0.0f, StaticVariables.musicVolume * 0.125f, progress);

	        this.GameMatComp.MainMusic.pitch = progress;

        	}

		if(nowTime>timerStart)	//если текущее время больше, чем время старта реверса управления
			{


				if (this.flagABMusicStart == 0) {

					this.flagABMusicStart=1;

					this.GameMatComp.MainMusic.Pause();

					this.GameMatComp.AntibonusMusic.Play();


				}	


				// This is written every frame only from 3 to 7 s after Start, and nothing writes
				// it again until the stop phase, so the reversal holds in between.
				PlayerControl.vectorControlCB=-1;	//поменять переменную реверса управления на -1
					
					
				if(cityColLerp<1)
					{
					cityColLerp+= 2*UnityEngine.Time.deltaTime;
					
					StaticVariables.cityCurrentColor =Color32.Lerp(StaticVariables.cityBasicColor, StaticVariables.cityColorSecond, cityColLerp);
					}
				// Moving timerStart far ahead ends this phase after 4 s.
				if(nowTime>(timerStart+4))timerStart=9999999;

			} 

	
		if(nowTime>timerStop) //если текущее время больше, чем время окончания реверса управления
			{

				// The main track restarts on the first frame of this phase, whatever the speed.
				if (this.flagABMusicStop == 0) {
		
					this.flagABMusicStop = 1;
		
					this.GameMatComp.MainMusic.Play();	
		
				}


			PlayerControl.vectorControlCB=1;	//поменять переменную реверса управления на 1
			
			if(cityColLerp>0)
				{
				// At 1 per second the blend returns to 0 in about a second; at 0.5 both tracks sit
				// at half of musicVolume·0.125 and main pitch is 0.5.
				cityColLerp-= 1*UnityEngine.Time.deltaTime;
				StaticVariables.cityCurrentColor =Color32.Lerp(StaticVariables.cityBasicColor, StaticVariables.cityColorSecond, cityColLerp);
				
				this.GameMatComp.AntibonusMusic.volume= UnityEngine.Mathf.Lerp(0.0f, StaticVariables.musicVolume * 0.125f, cityColLerp);

		        this.GameMatComp.MainMusic.volume= UnityEngine.Mathf.Lerp(StaticVariables.musicVolume * 0.125f, 0.0f, cityColLerp);

		        this.GameMatComp.MainMusic.pitch = UnityEngine.Mathf.Lerp(1.0f, 0.0f, cityColLerp);
				}
				
			
			// At 24 s the audio is reset, the other track stops and ABRCIsNow is cleared before
			// the component removes itself; timerStop is pushed out so the block cannot repeat
			// before Destroy takes effect.
			if(nowTime>(timerStop+4))
						{
						timerStop=9999999;
						this.GameMatComp.MainMusic.volume=StaticVariables.musicVolume * 0.125f;
			            this.GameMatComp.MainMusic.pitch=1.0f;

			            this.GameMatComp.AntibonusMusic.volume=StaticVariables.musicVolume * 0.125f;
			            this.GameMatComp.AntibonusMusic.pitch=1.0f;

			            this.GameMatComp.AntibonusMusic.Stop();

						StaticVariables.ABRCIsNow=false;				//переменная показывает, что режим реверса уже отключился
						Destroy(this);
						}
			}

}

/// <summary>
/// Builds a mirrored pair of Decal clones under Bone2; the second gets Vec3 with negated Y and a
/// flipped Vec3rot.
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
			decalPoly2Component.Vec3=new Vector3(20.0f, -27.5f, 7.0f);
			decalPoly2Component.Vec3rot=new Vector3(-90.0f, 0.0f, 180.0f);
}




public virtual void Main () {}
}
