/*
 * Shows the shared interstitial once it is loaded, asking for a load otherwise, and quits the app
 * when the ad is closed or fails to load; menuScript uses it as the last step of exiting.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class interstitialScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public static void startInterstitial(){
		if (adsScript.interstitial.IsLoaded()) {
			adsScript.interstitial.Show();		
		}else {	
			
			// When nothing is loaded yet, Update shows the ad as soon as IsLoaded turns true.
			adsScript.interstitial.LoadAd(adsScript.request);
		}
	}
	
	void Update () {
		if (adsScript.interstitial.IsLoaded()) {
			adsScript.interstitial.Show();		
		}
		
		// Removed first, so that each handler is added once however many frames this runs.
		adsScript.interstitial.AdClosed -= HandleInterstitialClosed;
		adsScript.interstitial.AdClosed += HandleInterstitialClosed;
		adsScript.interstitial.AdFailedToLoad -= HandleInterstitialFailedToLoad;
		adsScript.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
	}

	void HandleInterstitialClosed(object sender, System.EventArgs args){	
		Application.Quit();
	}
	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args){
		Application.Quit();
	}
}
