using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Play : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Starts play only when no dialog is open.
		if (!AppController._isDialog && Utility.isClicked_2D (this.gameObject)) {
			
			SceneManager.LoadScene ("GamePlay");
		}
	
	}
}
