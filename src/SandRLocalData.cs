/*
 * Persists the best score and level and the ads setting in PlayerPrefs and loads them back into c,
 * flooring a missing or non-positive best level to 1 and best score to 0.
 */
using UnityEngine;

public class SandRLocalData : MonoBehaviour {

	public static void saveData(){

		if (c.highScore >= c.currentScore) {
			PlayerPrefs.SetInt("scores",c.highScore);
		} 
		if (c.highLevel >= c.level) {
			PlayerPrefs.SetInt("levels",c.highLevel);
		}

	}

	public static void retrieveData(){
		c.highScore = PlayerPrefs.GetInt ("scores");
		c.highLevel = PlayerPrefs.GetInt ("levels");

		if (c.highScore <= 0) {
			c.highScore = 0;
		}

		if (c.highLevel <= 0) {
			c.highLevel = 1;
		}
	}

	public static void saveAdsInfo(){
		// Ads are stored as a string; retrieveAdsInfo defaults to "true" when the key is absent.
		PlayerPrefs.SetString("Ads",c.ads);
	}

	public static void retrieveAdsInfo(){
		if (PlayerPrefs.HasKey ("Ads")) {
			c.ads = PlayerPrefs.GetString("Ads");
		} else {
			c.ads = "true";
		}
	}
}
