/*
 * Toggles sound from a clickable sprite, keeping AppController.isSound, the shown sprite and this
 * AudioSource in step.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class VolumeControl : MonoBehaviour {
	public Sprite OffSound;
	public Sprite Onsound;
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Only the off state is applied on Awake, so when sound is on the sprite and AudioSource keep
	/// their scene settings.
	/// </summary>
	void Awake() {
		if (!AppController.isSound) {
			GetComponent<SpriteRenderer> ().sprite = OffSound;
			AppController.isSound = false;
			GetComponent<AudioSource> ().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// No toggle happens while a dialog is open.
		if (!AppController._isDialog && Utility.isClicked_2D (this.gameObject)) {
			if (AppController.isSound) {
				GetComponent<SpriteRenderer> ().sprite = OffSound;
				AppController.isSound = false;
				GetComponent<AudioSource> ().enabled = false;
			} else {
				GetComponent<SpriteRenderer> ().sprite = Onsound;
				AppController.isSound = true;
				GetComponent<AudioSource> ().enabled = true;
			}
		}


		

	}
}
