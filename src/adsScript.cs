/*
 * Creates the bottom banner, the interstitial and one shared ad request, then loads and shows the
 * banner; the static fields stay null until this Start runs, and other scripts use them
 * afterwards.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class adsScript : MonoBehaviour {

public	static BannerView bannerView;
public static AdRequest request;
public static InterstitialAd interstitial;
	string adId = "YOUR_BANNER_AD_UNIT_ID";
	string interstitialId="YOUR_INTERSTITIAL_AD_UNIT_ID";

	void Start(){

		// For banner Ads
		bannerView = new BannerView(adId, AdSize.Banner, AdPosition.Bottom);
		
		// For InterstitialAd
		interstitial = new InterstitialAd(interstitialId);
		request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build ();
		initAds ();

	}
	
	public void initAds(){
		bannerView.LoadAd(request);
		bannerView.Show();
	}

}
