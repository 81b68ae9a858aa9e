/*
 * Clicking this 2D object loads the main menu and shows an interstitial ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class GamePlayBack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Utility.isClicked_2D(this.gameObject)) {
			SceneManager.LoadScene ("MainMenu");
			if (Chartboost.hasInterstitial (CBLocation.MainMenu))
			{
				Chartboost.showInterstitial (CBLocation.MainMenu);
			}
			else{
				// With no cached Chartboost ad, one is requested for the next click and the AdMob
				// interstitial is shown instead.
				Debug.Log ("Cb Pangay failover from Main Menu");
				Chartboost.cacheInterstitial (CBLocation.MainMenu);
				GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			}
		}
	
	}
}
