/*
 * Drives the player's car in the game scene and runs the level loop. Lane buttons move a target
 * position that FixedUpdate eases the car toward, while Update runs the countdown, spins the
 * wheels, sizes the particles and toggles pause on Escape. Trigger hits either knock the car
 * sideways and set the collision flags in c, or, for the checkpoint, raise levelUp, which the next
 * unpaused FixedUpdate turns into score, a new level and a save.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour {

	public GameObject wheelFR;
	public GameObject wheelFL;
	public GameObject wheelRL;
	public GameObject wheelRR;
	public GameObject gameoverPopup;
	public GameObject pausePopup;
	public GameObject exitPopup;
	public GameObject loader;

	public GameObject pauseButton;
	public GameObject checkPoint;

	public Text levelText;
	public Text scoreText;
	public Text timeupText;
	public Text levelText2;

	Vector2 startPos;
	/// <summary>
	/// Target the car eases toward; lane changes alter only its x, taking y and z from the current
	/// position.
	/// </summary>
	Vector3 newPosition;  

	/// <summary>
	/// Lateral step per lane; roadLane is kept in 1..4 and the start position counts as lane 1, so
	/// the outer lanes are 3 × 2.8 = 8.4 units apart.
	/// </summary>
	float moveDistance = 2.8f;
	int roadLane = 1;
	
	public float skyInit;

	public ParticleSystem dust1;
	public ParticleSystem dust2;
	public ParticleSystem particles;

	AudioSource audio;
	public AudioClip checkPointSound;

	ShakeCamera cameraShake;

	/// <summary>
	/// Raised by the checkpoint trigger and cleared once FixedUpdate has applied the level-up, so
	/// one crossing scores once.
	/// </summary>
	bool levelUp;

	void Awake(){
		loader.SetActive (false);
		gameoverPopup.SetActive (false);
		pausePopup.SetActive (false);
		exitPopup.SetActive (false);
		cameraShake = GameObject.Find("Main Camera").GetComponent<ShakeCamera >();
	}

	// Use this for initialization
	void Start () {

		if (c.ads == "true") {
			adsScript.bannerView.Show();
		}
		audio = GetComponent<AudioSource> ();

		c.timer = c.time;
		c.pause = false;
		c.timeUp = false;
		c.powerOff = false;
		newPosition = transform.position;

		checkPoint.transform.position = new Vector3(checkPoint.transform.position.x,checkPoint.transform.position.y,c.checkPointZPosition);
	}

	void FixedUpdate() {
		if(!c.timeUp && !c.pause){
			// In FixedUpdate Time.deltaTime is the fixed step, so at 0.02 s the factor is 0.3 and
			// each step closes 30% of the gap to newPosition.
			transform.position = Vector3.Lerp(transform.position,newPosition,Time.deltaTime*15);
			// Eases the steering tilt back to straight: yaw 20 drifts to 0 and yaw 340 to 360, so
			// the car never turns the long way through 180.
			if (transform.eulerAngles.y >= 0 && transform.eulerAngles.y <= 30){
				transform.eulerAngles = Vector3.Lerp(transform.eulerAngles,new Vector3(0,0,0),Time.deltaTime * 8);
			}
			else if (transform.eulerAngles.y >= 330){
				transform.eulerAngles = Vector3.Lerp(transform.eulerAngles,new Vector3(0,360,0),Time.deltaTime * 8);
			}
				
			if (levelUp) {
					
				audio.PlayOneShot(checkPointSound,3f);
				levelText.enabled = true;
				// Bonus is 5000 minus two points per second used minus 100 per accident; with
				// c.time 60, c.timer 40 and 2 accidents it adds 5000 - 40 - 200 = 4760, the cast
				// truncating the time penalty.
				c.currentScore += 5000 - (int)((c.time - c.timer) * 2f) - (c.accidentCount * 100);
				scoreText.text = "Score " + c.currentScore;
				c.timer = c.time;
				c.level ++;
				c.totalDistance += c.localDistance;

				if (c.highScore <= c.currentScore){
					c.highScore = c.currentScore;
				}
				if (c.highLevel <= c.level) {
					c.highLevel = c.level;
				}

				SandRLocalData.saveData();
				levelUp = false;

			}
		}

	}
	void Update () {
		levelText2.text = levelText.text = "LEVEL " + c.level;
		dust2.startSize = dust1.startSize = c.dust;
		if(!c.pause && !c.timeUp){
			countDown();
			wheelFR.transform.Rotate(c.speed * 25 * Time.deltaTime,0,0);
			wheelFL.transform.Rotate(c.speed * 25 * Time.deltaTime,0,0);
			wheelRL.transform.Rotate(c.speed * 25 * Time.deltaTime,0,0);
			wheelRR.transform.Rotate(c.speed * 25 * Time.deltaTime,0,0);
		}

		if(!c.pause && !c.timeUp){
			// Lifetime grows with speed and size with lifetime: c.speed 60 gives lifetime 2.1 and
			// size about 0.23, while c.speed 15 gives 0.067, raised to the 0.1 floor.
			particles.startLifetime = c.speed/30 + 0.1f;
			if(particles.startLifetime > 0.1f){
				particles.startSize = particles.startLifetime / 9;
			}
			if(particles.startSize <= 0.1f){
				particles.startSize = 0.1f;
			}
		}
		else{
			particles.startLifetime = 0.1f;
			particles.startSize = 0.1f;
		}

		if(levelText.IsActive()){
			StartCoroutine(hideLevelText());
		}

		if(Input.GetKeyDown(KeyCode.Escape) && !c.timeUp){
			if(!c.pause){
				c.pause = true;
				pausePopup.SetActive(true);
			}
			else if(c.pause){
				pausePopup.SetActive(false);
				c.pause = false;
			}
		}

		if (c.pause) {
			levelText.enabled = false;
				
		} else {

		}
	}

	public IEnumerator  hideLevelText(){
		yield return new WaitForSeconds(1);
		levelText.enabled = false;
	}

	void countDown(){
		// Once the timer reaches 1 second or less it is zeroed, c.timeUp halts movement and input,
		// and the game-over popup follows 2 seconds later.
		if(c.timer > 1){
			c.timer -= Time.deltaTime;
		}
		else{
			c.timer = 0;
			c.timeUp = true;
			timeupText.enabled = true;
			StartCoroutine(showGameOver());
		}
	}

	public IEnumerator  showGameOver(){
		yield return new WaitForSeconds(2);
		gameoverPopup.SetActive(true);
	}

	public void pauseGame(){
		if(!c.timeUp){
			if(!c.pause){
				c.pause = true;
				pausePopup.SetActive(true);
			}
			else if(c.pause){
				pausePopup.SetActive(false);
				c.pause = false;
			}
		}
	}

	public void gotoMenu(string button){
		switch (button) {
		case "menu":

			pausePopup.SetActive (false);
			exitPopup.SetActive (true);

			break;
		case "yes":
				if (c.ads == "true") {
						adsScript.bannerView.Hide ();
						adsScript.bannerView.Destroy ();
				}
			loader.SetActive (true);
			Application.LoadLevel ("menuScreen");

			break;
		case "no":

			pausePopup.SetActive (true);
			exitPopup.SetActive (false);

			break;
					
		}
	}

	public void ControlCar(string buttonType){
		if(!c.timeUp && !c.pause){
			switch (buttonType) {
			case "right":

				// Each press moves the target, not the car, by one lane and tilts the car 20
				// degrees that way; because x builds on newPosition.x, quick presses stack before
				// the car arrives.
				if(roadLane < 4){
					transform.eulerAngles = new Vector3(0,20,0);
					newPosition = new Vector3(newPosition.x + moveDistance, transform.position.y, transform.position.z);
					roadLane += 1;
				}
				break;
			case "left":

				if(roadLane > 1){
					transform.eulerAngles = new Vector3(0,340,0);
					newPosition = new Vector3(newPosition.x - moveDistance, transform.position.y, transform.position.z);
					roadLane -= 1;
				}
				break;
			}
		}
	}

	void OnTriggerEnter(Collider obj) {
		// Hits are resolved only while neither collision flag is set, and the first matching side
		// below wins; this class never clears the flags.
		if(obj.gameObject != checkPoint){
			if(!c.collided && !c.frontCollided){
				Collider playerCollider = gameObject.GetComponent<Collider>();
				var otherSize = obj.GetComponent<Collider>().bounds.size;
				cameraShake.DoShake ();
				Handheld.Vibrate ();
				// Each test compares a player edge with the other object's centre shifted by an
				// eighth of its size; here the player's front edge is at or behind that point, so
				// the other object is ahead.
				if (transform.position.z + (playerCollider.bounds.size.z/2) <= obj.transform.position.z - (otherSize.z/8)){
					//PlayerFront
					c.frontCollided = true;
				} else if (transform.position.x + (playerCollider.bounds.size.x/2) <= obj.transform.position.x - (otherSize.x/8)) {
					//PlayerRight
					c.collided = true;
					// A hit from the right pushes the player one lane left, unless it is in the leftmost lane.
					if(roadLane > 1){
						roadLane -= 1;
						newPosition = new Vector3(newPosition.x - moveDistance, transform.position.y, transform.position.z);
					}
				} else if (transform.position.x - (playerCollider.bounds.size.x/2) >= obj.transform.position.x + (otherSize.x/8)) {
					//PlayerLeft
					c.collided = true;
					// A hit from the left pushes the player one lane right, unless it is in the rightmost lane.
					if(roadLane < 4){
						roadLane += 1;
						newPosition = new Vector3(newPosition.x + moveDistance, transform.position.y, transform.position.z);
					}
				} else if (transform.position.z + (playerCollider.bounds.size.z/2) >= obj.transform.position.z - (otherSize.z/8)) {
					//PlayerBack
					c.frontCollided = true;
				}
			}
		}

		if (obj.gameObject == checkPoint) {
			if(!levelUp){
				levelUp = true;
			}
		}
	}
}
