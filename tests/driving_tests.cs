/*
 * Exercises the driving scene. Each test starts a game through the menu with startGame, then
 * drives it by sending named commands through scenes.command and advancing time with Engine.Run or
 * Engine.Frame. It checks the outcome against object positions, UI texts, the slider, PlayerPrefs,
 * the audio volume and the public statics of c.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class driving_tests : scene_test {

	/// <summary>
	/// If no active object has the name, Find gives null and reading transform fails the test here.
	/// </summary>
	static Transform find(string name){
		return GameObject.Find (name).transform;
	}

	/// <summary>
	/// Takes only active objects with a carsScript, so inactive ones left in Engine.objects are not
	/// counted.
	/// </summary>
	static GameObject[] traffic(){
		return Engine.objects.Where (o => o.GetComponent<carsScript> () != null && o.activeSelf).ToArray ();
	}

	[Fact]
	public void slider_sets_the_speed_the_car_eases_toward_and_steering_stops_at_the_outer_lanes(){
		startGame ();
		Assert.Equal (800f / 480f, Camera.main.aspect);
		var cars = traffic ();
		Assert.InRange (cars.Length, 1, 3);
		// Every car has its own x, so no two of them share a lane.
		Assert.Equal (cars.Length, cars.Select (car => car.transform.position.x).Distinct ().Count ());
		Assert.All (cars, car => Assert.InRange (car.transform.position.z, c.roadStart - 1, c.roadStart + 1));

		scenes.command ("speed 8");
		Engine.Run (1);
		// After one second the speed lies strictly between 1 and 8, so it is eased toward 8 rather
		// than set at once.
		Assert.InRange (c.speed, 1, 7);
		// Four presses are at least as many as steering accepts, so 4.2 is where the car stops on
		// the right.
		for (int i = 0; i < 4; i++) {
			scenes.command ("right");
		}
		Engine.Run (1);
		Assert.Equal (4.2f, find ("car").position.x, 2);
		for (int i = 0; i < 4; i++) {
			scenes.command ("left");
		}
		// Fifteen seconds give the speed time to settle within 0.1 of 8 and the road pieces time
		// to pass roadEnd.
		Engine.Run (15);
		Assert.Equal (-4.2f, find ("car").position.x, 2);
		Assert.InRange (c.speed, 7.9f, 8);
		// The road pieces leapfrog and stay one road length apart.
		float road = find ("road").position.z, road2 = find ("road2").position.z;
		Assert.True (road > c.roadEnd && road2 > c.roadEnd);
		// The gap is compared with c.roadStart to within 1.
		Assert.Equal (c.roadStart, System.Math.Abs (road - road2), 1);
		// The shown distance is floor(z + 3) of the checkpoint: a checkpoint at z 1234.6 gives
		// "DISTANCE LEFT 1237 m".
		Assert.Equal ("DISTANCE LEFT " + Mathf.Floor (find ("checkPoint").position.z + 3) + " m", GameObject.Find ("distanceText").GetComponent<Text> ().text);
		// An item is put beside the road when it starts, the frame after it spawns at the road's start.
		var items = Engine.objects.Where (o => o.GetComponent<itemsScript> () != null && o.activeSelf && o.transform.position.z < c.roadStart - 1);
		Assert.All (items, item => Assert.InRange (System.Math.Abs (item.transform.position.x), 30, 60));
	}

	[Fact]
	public void a_side_hit_slows_the_car_and_pushes_it_back_and_a_front_hit_adds_speed(){
		startGame ();
		scenes.command ("speed 6");
		Engine.Run (2);
		var car = traffic () [0].transform;
		car.position = new Vector3 (-1.4f, 0, 0);
		scenes.command ("right");
		// These checks follow the command with no frame in between, so the hit is handled during
		// the command.
		Assert.Equal (1, c.speed);
		Assert.Equal (0, GameObject.Find ("slider").GetComponent<Slider> ().value);
		Assert.Equal (1, c.accidentCount);
		// A camera off x 0 shows the shake, which has settled back to (0, 6, -12) one second
		// later.
		Assert.NotEqual (0, find ("Main Camera").position.x);
		Engine.Run (1);
		Assert.Equal (-4.2f, find ("car").position.x, 2);
		Assert.Equal (new Vector3 (0, 6, -12), find ("Main Camera").position);
		// The line is read from the output that scene_test captures.
		Assert.Contains ("vibrate", output.ToString ());

		// A car 3.5 ahead in the same lane is a front hit: after one frame a speed of 2.3 becomes
		// 7.3, checked to one decimal place.
		car.position = new Vector3 (-4.2f, 0, 3.5f);
		float speed = c.speed;
		Engine.Frame ();
		Assert.Equal (speed + 5, c.speed, 1);
		Assert.Equal (2, c.accidentCount);
		Assert.Equal (-4.2f, find ("car").position.x, 2);

		// In the leftmost lane a hit from the right leaves the car on the road.
		car.position = new Vector3 (0, 0, 50);
		Engine.Frame ();
		car.position = new Vector3 (-2.5f, 0, 0);
		Engine.Frame ();
		Assert.Equal (3, c.accidentCount);
		Engine.Run (1);
		Assert.Equal (-4.2f, find ("car").position.x, 2);
	}

	[Fact]
	public void reaching_the_checkpoint_scores_raises_the_level_and_saves_the_highs(){
		startGame ();
		// The accident count is set between two runs, just before the checkpoint is moved onto the
		// car.
		Engine.Run (10.02f);
		c.accidentCount = 1;
		var checkPoint = find ("checkPoint");
		checkPoint.position = new Vector3 (0, 0, 3);
		Engine.Run (0.04f);
		Assert.Equal (5000 - 20 - 100, c.currentScore);
		Assert.Equal ("Score 4880", GameObject.Find ("scoreText").GetComponent<Text> ().text);
		Assert.Equal ("LEVEL 2", GameObject.Find ("levelText2").GetComponent<Text> ().text);
		// The timer starts again at 60 for level 2.
		Assert.InRange (c.timer, 59.9f, 60);
		Assert.Equal (4880, PlayerPrefs.GetInt ("scores"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levels"));

		scenes.command ("speed 8");
		Engine.Run (4);
		// The next checkpoint lies between 1500 and 1600 ahead after four more seconds at speed 8.
		Assert.InRange (checkPoint.position.z, 1500, 1600);
	}

	[Fact]
	public void time_up_stops_the_car_and_the_sound_and_shows_the_game_over_popup(){
		startGame ();
		scenes.command ("speed 5");
		Engine.Run (60);
		Assert.True (c.timeUp && GameObject.Find ("timeupText").GetComponent<Text> ().IsActive ());
		Assert.Equal (0, c.speed);
		Assert.True (AudioListener.volume <= 0);
		// The popup does not appear when time runs out; it appears two seconds later.
		Assert.False (shown ("gameoverPopup"));
		Engine.Run (2);
		Assert.True (shown ("gameoverPopup"));
		var texts = Engine.objects.Select (o => o.GetComponent<Text> ()).Where (t => t != null && t.IsActive ()).Select (t => t.text).ToList ();
		Assert.Contains ("Your score is   0", texts);
		Assert.Contains ("Your high score is   0", texts);
		// Two separate active texts show this level line.
		Assert.Equal (2, texts.Count (t => t == "With level     0"));
	}

	[Fact]
	public void pause_freezes_the_game_and_its_menu_leads_back_to_the_menu_scene(){
		startGame ();
		scenes.command ("speed 5");
		Engine.Run (2);
		scenes.command ("pause");
		Assert.True (shown ("pausePopup") && c.pause);
		float timer = c.timer, road = find ("road").position.z;
		// While paused, steering and the slider are ignored: the car stays at -4.2 and the slider
		// stays at 5.
		scenes.command ("right");
		scenes.command ("speed 9");
		Engine.Run (1);
		Assert.Equal (timer, c.timer);
		Assert.Equal (road, find ("road").position.z);
		Assert.Equal (-4.2f, find ("car").position.x);
		Assert.Equal (5, GameObject.Find ("slider").GetComponent<Slider> ().value);
		scenes.command ("escape");
		Assert.True (!shown ("pausePopup") && !c.pause);
		Engine.Run (1);
		Assert.True (c.timer < timer);

		// The first escape opens the pause popup again, and menu then swaps it for the exit popup.
		scenes.command ("escape");
		scenes.command ("menu");
		Assert.True (shown ("exitPopup") && !shown ("pausePopup"));
		scenes.command ("no");
		Assert.True (!shown ("exitPopup") && shown ("pausePopup"));
		scenes.command ("menu");
		scenes.command ("yes");
		Assert.Equal ("menuScreen", Application.loadedLevelName);
	}

	[Fact]
	public void sound_button_mutes_and_unmutes_and_pause_silences(){
		startGame ();
		scenes.command ("sound");
		Assert.True (AudioListener.volume == 0 && shown ("soundOff") && !shown ("soundOn"));
		scenes.command ("sound");
		Assert.True (AudioListener.volume == 1 && shown ("soundOn") && !shown ("soundOff"));
		scenes.command ("pause");
		Assert.True (AudioListener.volume == 0 && shown ("soundOff"));
	}
}
