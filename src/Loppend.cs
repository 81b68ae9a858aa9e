/*
 * On start, shows the cached Chartboost interstitial for the game-loop-end location if there is
 * one. Otherwise it requests one and shows an AdMob interstitial through the object named AdMob.
 */
using UnityEngine;
using ChartboostSDK;
public class Loppend : MonoBehaviour
{

	// Start is called before the first frame update
	void Start()
	{

		if (Chartboost.hasInterstitial(CBLocation.GameLoopEnd))

		{

			Chartboost.showInterstitial(CBLocation.GameLoopEnd);

		}

		else

		{
			Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

			Debug.Log("Cb Pangay failover Game LoopEnd");

		}




	}

}
