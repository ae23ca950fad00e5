/*
 * Shows banner and interstitial ads around game over and pause by forwarding each call to a
 * GoogleMobileAdsDemoScript kept in a static field. Update reacts once per change of
 * StaticVariables.gameOver or paused. Update and UpdateIterstitial share the counter, nextCounter
 * and timerInter schedule. Start must run before any static method, because they all go through
 * adsmobS.
 */
using UnityEngine;

[System.Serializable]
public class AdsController : MonoBehaviour {

	public GoogleMobileAdsDemoScript adsmob;

	public static GoogleMobileAdsDemoScript adsmobS;
	public static int counter;
	public static int nextCounter;
	public static bool isGameOver;
	public static float timerInter;
	public bool isPaused;
	public static bool exist; 
	
	
	/// <summary>
	/// The first instance survives scene loads; any later copy finds exist already set and destroys
	/// itself.
	/// </summary>
	public void  Awake (){
		DontDestroyOnLoad (this);
		
		if(exist) Destroy (gameObject);
		
		exist = true;
	}
	
	public void  Start (){
		adsmobS = adsmob;
		RequestInterstitial();
		RequestBanner();
		HideBanner();
		nextCounter = 3;
		timerInter = Time.time + 180;
	}
	
	public void  Update (){
		if(isGameOver != StaticVariables.gameOver) {
			isGameOver = StaticVariables.gameOver;
			if(isGameOver) {
				// An interstitial is due every third game over or once 180 seconds have passed.
				// With counter 0 and nextCounter 3, game overs 0 to 2 show the banner and the one
				// at counter 3 tries the interstitial.
				if(counter == nextCounter || Time.time > timerInter) {
					if(adsmobS.InterstitialIsLoaded()) {
						HideBanner();
						ShowInterstitial();
						nextCounter = counter+3;
						timerInter = Time.time + 180;
					} else {
						ShowBanner();
						// The request comes two game overs before the next due one, which gives it
						// time to load.
						if(counter == nextCounter-2) RequestInterstitial();
						nextCounter = counter+3;
					}
				} else {
					ShowBanner();
					if(counter == nextCounter-2) RequestInterstitial();
				}
				counter++;
			} else {
				HideBanner();
			}
		}

		if(isPaused != StaticVariables.paused) {
			isPaused = StaticVariables.paused;
			if(isPaused) ShowBanner();
			else HideBanner();
		}
	}
	
	public static void  RequestBanner (){
		adsmobS.RequestBanner();
	}
	
	public static void  ShowBanner (){
		adsmobS.ShowBanner();
	}

	public  static void HideBanner() {
		adsmobS.HideBanner();
	}
	
	public static void  RequestInterstitial (){
		print("request interstitial");
		adsmobS.RequestInterstitial();
	}
	public static void  ShowInterstitial (){
		print("show interstitial");
		adsmobS.ShowInterstitial();
	}

	public static void  UpdateIterstitial (){
		print("update interstitial");
		if(counter == nextCounter || Time.time > timerInter) {
			ShowInterstitial();
			RequestInterstitial();
			timerInter = Time.time + 180;
			nextCounter = counter + 3;
		}
		counter++;
	}
}
