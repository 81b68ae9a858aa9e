/*
 * Opens this game's store page on click and records in PlayerPrefs that the player went to rate
 * it.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class RateUs1 : MonoBehaviour {
	public string GameId=string.Empty;
	// Use this for initialization
	void Start () {
		
		// RateUs is set to 0 only on first run; a click sets it to 1.
		if(!PlayerPrefs.HasKey("RateUs"))
		{
			PlayerPrefs.SetInt("RateUs",0);
			PlayerPrefs.Save();
		}
	}

	// Update is called once per frame
	void Update () {
	
		if (Utility.isClicked_2D (this.gameObject)&&!AppController._isDialog) {
			PlayerPrefs.SetInt("RateUs",1);
			PlayerPrefs.Save();
			Application.OpenURL ("market://details?id="+GameId);
		}
	
	}
}
