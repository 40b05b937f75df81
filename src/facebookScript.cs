/*
 * Builds and posts a score share, going through FB.Login first when FB.IsLoggedIn is false and
 * reaching share from AuthCallback only if login then succeeded.
 */
using UnityEngine;

public class facebookScript : MonoBehaviour {

	string image;
	int imageNumber;
	// Use this for initialization
	void Start () {

		FB.Init(OnInitComplete, OnHideUnity);
	}

	void decideImage(){
		// The integer overload excludes the upper bound, so this picks 1 to 4 and each value maps
		// to one image.
		imageNumber = Random.Range (1, 5);
		print ("Image share number is " + imageNumber);
		if (imageNumber == 1) {
			image = "http://images.example/share1.png";
		}
		if (imageNumber == 2) {
			
			image = "http://images.example/share2.png";
		}
		if (imageNumber == 3) {
			
			image = "http://images.example/share3.png";
		}
		if (imageNumber == 4) {
			
			image = "http://images.example/share4.png";
		}
	}

	void OnInitComplete(){}

	void OnHideUnity(bool isGameShown)
	{
		
	}

	void AuthCallback (FBResult result) {
		if (FB.IsLoggedIn) {
			share();
		} else {

		}
	}

	void Update () {

	}

		public void fbShare () {
				if (!FB.IsLoggedIn) {
					
						FB.Login ("email", AuthCallback);

				} else {
						share ();
				}
		}

	void share(){
			decideImage ();
			FB.Feed (
				"",
				"http://facebook.com",
				"Crazy Junk Car",
				"Crazy Junk Car",
				"Hey! I am playing Crazy Junk Car, I just made " + c.currentScore + " scores with " + (c.level - 1) + " levels.  Play Crazy Junk Car now to beat my scores",
				image,
				"",
				"",
				"",
				"",
				null,
				shareCallBack
				);
	}

	void shareCallBack(FBResult result){

	}
}
