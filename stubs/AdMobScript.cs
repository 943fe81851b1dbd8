// Stand-in for the ad plugin: there is no ad network here. Each call prints one line that begins
// with "ad ", and an interstitial is shown only if one was loaded since it was last shown.
using UnityEngine;

public class AdMobScript : MonoBehaviour
{
	private bool bInterstitialLoaded;

	public void ShowBannerAd() => Debug.Log("ad banner shown");

	public void HideBannerAd() => Debug.Log("ad banner hidden");

	public void DestroyBannerAd() => Debug.Log("ad banner destroyed");

	public void vLoadAd()
	{
		bInterstitialLoaded = true;
		Debug.Log("ad interstitial loaded");
	}

	public void DisplayAd()
	{
		Debug.Log(bInterstitialLoaded ? "ad interstitial shown" : "ad interstitial not loaded, not shown");
		bInterstitialLoaded = false;
	}

	public void DestroyInterstitialAd()
	{
		bInterstitialLoaded = false;
		Debug.Log("ad interstitial destroyed");
	}
}
