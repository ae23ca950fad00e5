// Stand-in for the ad service (not the real ads SDK): it prints each call, and an interstitial
// counts as loaded from a request until it is shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private bool interstitialLoaded;

    public void RequestBanner() { EngineHost.Emit("ad RequestBanner"); }
    public void ShowBanner() { EngineHost.Emit("ad ShowBanner"); }
    public void HideBanner() { EngineHost.Emit("ad HideBanner"); }
    public void RequestInterstitial() { interstitialLoaded = true; EngineHost.Emit("ad RequestInterstitial"); }
    public void ShowInterstitial() { interstitialLoaded = false; EngineHost.Emit("ad ShowInterstitial"); }
    public bool InterstitialIsLoaded() { return interstitialLoaded; }
}
