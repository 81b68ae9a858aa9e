/*
 * Button handlers that load the GamePlay or MainMenu scene. On start, and again when returning to
 * the menu, it shows a cached Chartboost interstitial, or else requests one and shows an AdMob
 * interstitial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;
public class MenuSystem : MonoBehaviour
{
	public Button play;
	public Button MainMenu;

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
	public void Play()
	{
		SceneManager.LoadScene("GamePlay");
	}
	public void mainmenu()
	{
		// LoadScene completes on a later frame, so the ad code below still runs, and AdMob is
		// looked up in the current scene.
		SceneManager.LoadScene("MainMenu");
		if (Chartboost.hasInterstitial(CBLocation.MainMenu))

		{

			Chartboost.showInterstitial(CBLocation.MainMenu);

		}

		else

		{

			Debug.Log("Cb Pangay failover from Main Menu");

			Chartboost.cacheInterstitial(CBLocation.MainMenu);
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();


		}
	}
}
