/*
 * Runs the menu scene: loads saved bests and the ads flag, switches between the menu, how-to-play
 * and exit screens, and starts the game or leaves the app.
 */
using UnityEngine;
using System.Collections;

public class menuScript : MonoBehaviour {

	public GameObject logo;
	public GameObject menuScreen;
	public GameObject htpScreen;
	public GameObject dust;
	public GameObject exitScreen;
	public GameObject loader;

	/// <summary>
	/// Enabled only by "exitYes", so it also marks that exit has begun and blocks "exitNo" from
	/// restoring the menu.
	/// </summary>
	Animator animator;
	// Use this for initialization
	void Start () {
		SandRLocalData.retrieveData ();
		SandRLocalData.retrieveAdsInfo ();

		animator = exitScreen.GetComponent<Animator> ();
		animator.enabled = false;
		loader.SetActive (false);
		htpScreen.SetActive (false);
		menuScreen.SetActive (true);
		logo.SetActive (true);
		exitScreen.SetActive (false);
	}

	void Update(){

		// Escape backs out of how-to-play, or from the main menu opens the exit screen.
		if (Input.GetKeyDown (KeyCode.Escape) && !c.timeUp) {

			if (htpScreen.activeSelf){
				htpScreen.SetActive(false);
				menuScreen.SetActive (true);
				logo.SetActive(true);
			}
			else if (menuScreen.activeSelf){
				dust.SetActive(false);
				exitScreen.SetActive (true);
			}
		}
	}

	public void buttonsControl(string button){
		switch (button) {
		case "play":
			// An active loader marks a pending scene load, so play, how-to-play and exit are
			// ignored until it finishes.
			if (!loader.activeSelf) {
				loader.SetActive (true);
				StartCoroutine (startGame ("game"));
			}
			break;

		case "howtoplay":
			if (!loader.activeSelf) {
				htpScreen.SetActive (true);
				menuScreen.SetActive (false);
				logo.SetActive (false);
			}
			break;


		case "htpBack":

			htpScreen.SetActive(false);
			menuScreen.SetActive (true);
			logo.SetActive(true);

			break;

		case "exit":
			if (!loader.activeSelf) {
				menuScreen.SetActive (false);
				dust.SetActive(false);
				exitScreen.SetActive (true);
			}

			break;

		case "exitYes":

			animator.enabled = true;

			// With ads on and a connection, the banner is removed and the interstitial's close or
			// failure handler quits the app; otherwise it quits at once.
			if (c.ads == "true") {
				if (c.isInternet) {
					adsScript.bannerView.Hide ();
					adsScript.bannerView.Destroy ();
					interstitialScript.startInterstitial ();
				} else {
					Application.Quit();
				}
			} else {
				Application.Quit();
			}

			break;

		case "exitNo":
			if (!animator.enabled){
				menuScreen.SetActive(true);
				dust.SetActive(true);
				exitScreen.SetActive(false);
			}		

			break;
		}
	}

	IEnumerator startGame(string level){
		// Waits one second with the loader visible before the asynchronous scene load begins.
		yield return new WaitForSeconds (1.0f);

		Application.LoadLevelAsync (level);
	}
}
