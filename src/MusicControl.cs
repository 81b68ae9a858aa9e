/*
 * Toggles background music from a clickable sprite, keeping AppController.isMusic, the shown
 * sprite and this AudioSource in step.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class MusicControl : MonoBehaviour {
	public Sprite OffMusic;
	public Sprite OnMusic;
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Only the off state is applied here, so when music is on the sprite and AudioSource keep
	/// their scene settings.
	/// </summary>
	void Awake() {
		if (!AppController.isMusic) {
			GetComponent<SpriteRenderer> ().sprite = OffMusic;
			AppController.isMusic = false;
			GetComponent<AudioSource> ().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// Clicks are ignored while a dialog is open.
		if (!AppController._isDialog && Utility.isClicked_2D (this.gameObject)) {
			if (AppController.isMusic) {
				GetComponent<SpriteRenderer> ().sprite = OffMusic;
				AppController.isMusic = false;
				GetComponent<AudioSource> ().enabled = false;
			} else {
				GetComponent<SpriteRenderer> ().sprite = OnMusic;
				AppController.isMusic = true;
				GetComponent<AudioSource> ().enabled = true;
			}
		}


		

	}
}
