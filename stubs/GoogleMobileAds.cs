// Stand-in for Google Mobile Ads (AdMob), an ad service that can't be had here: showing an
// interstitial prints one line.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		public void Show() => Engine.Print("AdMob interstitial");
	}
}

// The component on the scene's "AdMob" object.
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	InterstitialAd interstitial = new InterstitialAd();

	public void ShowInterstitial() => interstitial.Show();
}
