using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class MoreGames : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (!AppController._isDialog && Utility.isClicked_2D (this.gameObject)) {
			Application.OpenURL ("market://search?q=pub:Cynolin+Cynolin+Games");
		}

	
	}
}
