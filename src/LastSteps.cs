/*
 * Waits for preGameOver, then in one frame saves the run statistics and writes the final spaced
 * score. It swaps the music for game-over music and removes itself.
 */
using UnityEngine;

public class LastSteps : MonoBehaviour {

	private TextMesh tm;
	private GameMaterials GameMatComp;

	public void Start () 
	{
		tm = GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText").GetComponent<TextMesh>();
		GameMatComp = (GameMaterials)GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials");
	}

	public void Update () 
	{
		if(StaticVariables.preGameOver)
		{
			int bestScore = PlayerPrefs.GetInt("Statistics_BestScore");
			// A new best sets the upload flag to 0; otherwise the flag is 1.
			if(StaticVariables.playerScore > bestScore)
			{
				PlayerPrefs.SetInt("Statistics_BestScore", (int)StaticVariables.playerScore);
				PlayerPrefs.SetInt("Upload_Score_Flag", 0);
				StaticVariables.uploadScoreFlag = 0;
			}
			else
			{
				PlayerPrefs.SetInt("Upload_Score_Flag", 1);
				StaticVariables.uploadScoreFlag = 1;
			}

			PlayerPrefs.SetInt("Statistics_LastDistance", (int)StaticVariables.playerScore);

			// Play times are stored as whole seconds since the level loaded. The total adds this
			// run to the stored sum.
			if(Time.timeSinceLevelLoad > PlayerPrefs.GetInt("Statistics_LongestPlayTime"))
				PlayerPrefs.SetInt("Statistics_LongestPlayTime", (int)Time.timeSinceLevelLoad);

			PlayerPrefs.SetInt("Statistics_LastPlayTime", (int)Time.timeSinceLevelLoad);

			int totalPlayTime = (int)(PlayerPrefs.GetInt("Statistics_TotalPlayTime") + Time.timeSinceLevelLoad);
			PlayerPrefs.SetInt("Statistics_TotalPlayTime", totalPlayTime);

			// Same grouping as Info: "1234567" is shown as "1 234 567".
			string fake = Mathf.Ceil((StaticVariables.playerScore*5)).ToString();
			string newTXT = fake;
			for(int i = 1; i < Mathf.Ceil(fake.Length / 3.0f); i++)
				 newTXT = newTXT.Insert(fake.Length - i*3 , " ");

			tm.text = newTXT;
			
			GameMatComp.MainMusic.Stop();
			GameMatComp.AntibonusMusic.Stop();
			GameMatComp.PortalMusic.Stop();
			GameMatComp.GameOverMusic.Play();

			Destroy(this);
		}
	}
}
