/*
 * Each time this object is enabled, its AudioSource plays or stops to match AppController.isMusic.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class MusicHandler : MonoBehaviour {

	void OnEnable () {
		if(!AppController.isMusic){
			GetComponent<AudioSource> ().Stop();
		}
		else{
		GetComponent<AudioSource> ().Play();
		}
		
	}

}
