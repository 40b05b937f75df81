/*
 * Fills the game-over labels from c at Start and routes its buttons: replay the game scene, return
 * to the menu, or share.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameoverScript : MonoBehaviour {

	public facebookScript fb;

	public Text scoreText;
	public Text highscoreText;
	public Text levelText;
	public Text highlevelText;

	public GameObject loader;

	// Use this for initialization
	void Start () {
		loader.SetActive (false);
		// Replaces any inspector value with the facebookScript on this same object.
		fb = GetComponent<facebookScript> ();


		scoreText.text = "Your score is   " + c.currentScore;
		highscoreText.text = "Your high score is   " + c.highScore;
		levelText.text = "With level     " + (c.level - 1);
		highlevelText.text = "With level     " + (c.highLevel - 1);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void buttonsControlls(string button){
		switch (button) {
				case "again":
						// The banner is hidden but kept for a replay; "home" also destroys it
						// before leaving for the menu.
						adsScript.bannerView.Hide ();
						loader.SetActive (true);
						Application.LoadLevel ("game");

						break;

				case "home":
						adsScript.bannerView.Hide ();
						adsScript.bannerView.Destroy ();
						loader.SetActive (true);
						Application.LoadLevel ("menuScreen");
						break;

				case "share":
						fb.fbShare ();
				
				break;
		}

	}
}
