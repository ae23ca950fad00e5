/*
 * Reads a stored play time in seconds from PlayerPrefs, chosen by id, and rebuilds it as 3D text
 * under this object, with a number and a label for each of days, hours, minutes and seconds.
 * Children of dhmstext3d serve as templates: child 0 for every number, and children 1 to 4 for the
 * labels in that order. Work happens in Update only while reset is non-zero, so setting reset
 * again redraws the value.
 */
using UnityEngine;

[System.Serializable]
public class CreateTimeValue : MonoBehaviour {

	private GameObject timeCont; 
	public int id;
	public GameObject dhmstext3d;
	public int  reset;
	private float offsetForText;
	private float offsetForSigns;
	private int playTime;
	private int i;
	
	public CreateTimeValue (){
	} 
	
	public void  Start (){
		reset = 1;
	}
	
	public void  Update (){
		// Clearing reset first makes one request build one set of children. An id other than 1 to
		// 3 keeps the previous playTime and leaves the old children in place.
		if(reset != 0){
			reset = 0;
			timeCont = gameObject;
			if(id == 1){
				playTime = PlayerPrefs.GetInt("Statistics_LastPlayTime");
				// Destroy is deferred to the end of the frame, so childCount stays fixed and the
				// loop visits every old child.
				i = 0;
				for(; i<transform.childCount; i++) 
					Destroy (transform.GetChild(i).gameObject);
			}
			if(id == 2){
				playTime = PlayerPrefs.GetInt("Statistics_LongestPlayTime");
				i = 0;
				for(; i<transform.childCount; i++) 
					Destroy (transform.GetChild(i).gameObject);
			}
			if(id == 3){
				playTime = PlayerPrefs.GetInt("Statistics_TotalPlayTime");
				i = 0;
				for(; i<transform.childCount; i++) 
					Destroy (transform.GetChild(i).gameObject);
			}
			// Example: 90061 seconds gives days 1, hours 1 (3661 / 3600), minutes 1 (61 / 60) and
			// seconds 1.
			int days = playTime/86400;
			int hours = (playTime-days*(86400))/3600;
			int minutes = (playTime-(days*(86400))-(hours*3600))/60;
			int seconds = (playTime-(days*(86400))-(hours*3600))-(minutes*60);
			
			// Each digit takes 0.04 of local x, and each unit already shown adds 0.04 more. Labels
			// sit 0.01 past their number and 0.0042 higher. With no days, the hours number starts
			// at 0 and its label at posNext.
			float pos = 0;
			float posNext = 0.04f*hours.ToString().Length + 0.01f;
			GameObject go;
			if(days>0){
				// Number copies are scaled to 0.22 and label copies to 0.07, all placed in local
				// space under timeCont.
				go = Instantiate(dhmstext3d.transform.GetChild(0).gameObject, new Vector3 (0,0,0), Quaternion.identity);
				go.transform.parent = timeCont.transform;
				go.transform.localPosition = new Vector3 (0,0,0);
				((TextMesh)go.GetComponent(typeof(TextMesh))).text = days.ToString();
				go.transform.localScale = new Vector3(0.22f, 0.22f, 0.22f);
				
				// For 1 day 1 hour, the day label lands at 0.05, the hours number at pos 0.08 and
				// the hours label at posNext 0.13.
				float posNext0 = 0.04f*days.ToString().Length + 0.01f;
				go = Instantiate(dhmstext3d.transform.GetChild(1).gameObject, new Vector3 (0,0,0), Quaternion.identity);
				go.transform.parent = timeCont.transform;
				go.transform.localPosition = new Vector3 (posNext0, 0.0042f, 0);
				Quaternion localRotation = go.transform.localRotation;
				localRotation.y = 180;
				go.transform.localRotation = localRotation;
				go.transform.localScale = new Vector3(0.07f, 0.07f, 0.07f);
				
				pos = 0.04f*(days.ToString().Length+1);
				posNext = 0.04f*(days.ToString().Length+hours.ToString().Length) + 0.05f;
			}
			
			float posM = 0;
			// With no hours or days, these defaults put the minutes number at 0 and its label one
			// digit width plus 0.01 to the right.
			float posNextM = 0.04f*minutes.ToString().Length+0.01f;
			if(hours>0 || days>0){
				go = Instantiate(dhmstext3d.transform.GetChild(0).gameObject, new Vector3 (0,0,0), Quaternion.identity);
				go.transform.parent = timeCont.transform;
				go.transform.localPosition = new Vector3 (pos,0,0);
				((TextMesh)go.GetComponent(typeof(TextMesh))).text = hours.ToString();
				go.transform.localScale = new Vector3(0.22f, 0.22f, 0.22f);
				
				go = Instantiate(dhmstext3d.transform.GetChild(2).gameObject, new Vector3 (0,0,0), Quaternion.identity);
				go.transform.parent = timeCont.transform;
				go.transform.localPosition = new Vector3 (posNext,0.0042f,0);
				Quaternion localRotation = go.transform.localRotation;
				localRotation.y = 180;
				go.transform.localRotation = localRotation;
				go.transform.localScale = new Vector3(0.07f, 0.07f, 0.07f);
				
				posM = 0.04f*(hours.ToString().Length+1);
				// Leading zero units are skipped, so offsets are computed only from the
				// units actually shown.
				if(days>0) posM = 0.04f*(days.ToString().Length+hours.ToString().Length+2);
				
				posNextM = 0.04f*(hours.ToString().Length+minutes.ToString().Length) + 0.05f;
				if(days>0) posNextM = 0.04f*(days.ToString().Length+hours.ToString().Length+minutes.ToString().Length) + 0.09f;
			}
			
			float posS = 0;
			float posNextS = 0.04f*seconds.ToString().Length+0.01f;
			if(minutes>0 || hours>0 || days>0){
				go = Instantiate(dhmstext3d.transform.GetChild(0).gameObject, new Vector3 (0,0,0), Quaternion.identity);
				go.transform.parent = timeCont.transform;
				go.transform.localPosition = new Vector3 (posM,0,0);
				((TextMesh)go.GetComponent(typeof(TextMesh))).text = minutes.ToString();
				go.transform.localScale = new Vector3(0.22f, 0.22f, 0.22f);
				
				go = Instantiate(dhmstext3d.transform.GetChild(3).gameObject, new Vector3 (0,0,0), Quaternion.identity);
				go.transform.parent = timeCont.transform;
				go.transform.localPosition = new Vector3 (posNextM,0.0042f,0);
				Quaternion localRotation = go.transform.localRotation;
				localRotation.y = 180;
				go.transform.localRotation = localRotation;
				go.transform.localScale = new Vector3(0.07f, 0.07f, 0.07f);
				
				// For 1d 1h 1m 1s, the minutes number sits at 0.16 with its label at 0.21, and the
				// seconds number at 0.24 with its label at 0.29.
				posS = 0.04f*(minutes.ToString().Length+1);
				if(hours>0)posS = 0.04f*(hours.ToString().Length+minutes.ToString().Length+2); 
				if(days>0)posS = 0.04f*(days.ToString().Length+hours.ToString().Length+minutes.ToString().Length+3);
				
				posNextS = 0.04f*(minutes.ToString().Length+seconds.ToString().Length) + 0.05f;
				if(hours>0)posNextS = 0.04f*(hours.ToString().Length+minutes.ToString().Length+seconds.ToString().Length) + 0.09f;
				if(days>0)posNextS =0.04f* (days.ToString().Length+hours.ToString().Length+minutes.ToString().Length+seconds.ToString().Length)+0.13f;
			}
			
			// For a non-negative stored time, seconds is never negative, so the seconds number and
			// label are drawn even for a time of 0.
			if(seconds>=0){
				go = Instantiate(dhmstext3d.transform.GetChild(0).gameObject, new Vector3 (0,0,0), Quaternion.identity);
				go.transform.parent = timeCont.transform;
				go.transform.localPosition = new Vector3 (posS,0,0);
				((TextMesh)go.GetComponent(typeof(TextMesh))).text = seconds.ToString();
				go.transform.localScale = new Vector3(0.22f, 0.22f, 0.22f);
				
				go = Instantiate(dhmstext3d.transform.GetChild(4).gameObject, new Vector3 (0,0,0), Quaternion.identity);
				go.transform.parent = timeCont.transform;
				go.transform.localPosition = new Vector3 (posNextS,0.0042f,0);
				Quaternion localRotation = go.transform.localRotation;
				localRotation.y = 180;
				go.transform.localRotation = localRotation;
				go.transform.localScale = new Vector3(0.07f, 0.07f, 0.07f);
			}
		}
	}
}
