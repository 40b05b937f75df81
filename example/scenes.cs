/*
 * Builds each scene in code and drives it from typed commands. register hands the three builders
 * to Engine.scenes, and Engine runs the matching one after each level load. Every builder first
 * calls begin to drop the previous scene's entries from the shared static fields, then creates
 * objects, sets the script fields and maps command words to buttons. command turns a line into a
 * wait, a key press, a slider value or a button callback, and runs the frames it needs. show then
 * prints the loaded level, the active screens, the visible texts and, in the game scene, the car.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the example: builds the splash, menuScreen and game scenes with the objects
/// and fields that the editor would set, turns typed commands into the player's touches and keys,
/// and prints what the screen shows.
/// </summary>
public static class scenes {

	// Each button of the scene on screen: the object that holds it and the callback it calls.
	static Dictionary<string, (GameObject holder, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();
	/// <summary>
	/// Objects whose names show lists while they are active; only screen adds to it, and begin
	/// empties it.
	/// </summary>
	static List<GameObject> screens = new List<GameObject>();
	/// <summary>
	/// slider and car are set only by the game scene; while they are null, the speed command and
	/// the car line of show are skipped.
	/// </summary>
	static Slider slider;
	static GameObject car;

	/// <summary>
	/// The keys must match the names passed to Application.LoadLevel, since Engine looks the
	/// builder up by the loaded level's name.
	/// </summary>
	public static void register(){
		Engine.scenes ["splash"] = splash;
		Engine.scenes ["menuScreen"] = menuScreen;
		Engine.scenes ["game"] = game;
	}

	static GameObject make(string name, GameObject parent = null, bool active = true){
		var go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.SetActive (active);
		return go;
	}

	static GameObject screen(string name, bool active = true){
		var go = make (name, null, active);
		screens.Add (go);
		return go;
	}

	static Text text(string name, GameObject parent, string value, bool enabled = true){
		var t = make (name, parent).AddComponent<Text> ();
		t.text = value;
		t.enabled = enabled;
		return t;
	}

	/// <summary>
	/// Each word gets its own entry whose callback passes that word, so one handler can tell its
	/// buttons apart; a word registered again replaces the earlier entry.
	/// </summary>
	static void button(GameObject holder, Action<string> click, params string[] words){
		foreach (var word in words) {
			buttons [word] = (holder, () => click (word));
		}
	}

	/// <summary>
	/// Each builder runs this first: without it, buttons of the previous scene would still answer
	/// and would point at that scene's objects.
	/// </summary>
	static void begin(){
		buttons.Clear ();
		screens.Clear ();
		slider = null;
		car = null;
	}

	static void splash(){
		begin ();
		make ("splash").AddComponent<splashScript> ().timeDelay = 2;
		make ("internet").AddComponent<internetScript> ();
	}

	static void menuScreen(){
		begin ();
		var menu = make ("menu").AddComponent<menuScript> ();
		menu.logo = screen ("logo");
		menu.menuScreen = screen ("menuScreen");
		menu.htpScreen = screen ("htpScreen");
		menu.dust = screen ("dust");
		menu.exitScreen = screen ("exitScreen");
		menu.exitScreen.AddComponent<Animator> ();
		menu.loader = screen ("loader");
		var ads = make ("ads");
		ads.AddComponent<adsScript> ();
		ads.AddComponent<interstitialScript> ();
		button (menu.menuScreen, menu.buttonsControl, "play", "howtoplay", "exit");
		button (menu.htpScreen, menu.buttonsControl, "htpBack");
		button (menu.exitScreen, menu.buttonsControl, "exitYes", "exitNo");
	}

	/// <summary>
	/// The template is inactive, so Engine neither updates its scripts nor tests its collider; a
	/// copy made with Instantiate is activated, and the copy's script fields are remapped to the
	/// copy's own wheels.
	/// </summary>
	static GameObject carPrefab(string name){
		var prefab = make (name, null, false);
		prefab.AddComponent<Collider> ().size = new Vector3 (2, 1.5f, 4);
		var script = prefab.AddComponent<carsScript> ();
		script.wheelFR = make ("wheelFR", prefab);
		script.wheelFL = make ("wheelFL", prefab);
		script.wheelRL = make ("wheelRL", prefab);
		script.wheelRR = make ("wheelRR", prefab);
		return prefab;
	}

	static GameObject prefab(string name, float x){
		var prefab = make (name, null, false);
		prefab.transform.position = new Vector3 (x, 0, 0);
		return prefab;
	}

	static void game(){
		begin ();
		var camera = make ("Main Camera");
		camera.transform.position = new Vector3 (0, 6, -12);
		camera.AddComponent<Camera> ();
		camera.AddComponent<cameraSetting> ();
		camera.AddComponent<levelScript> ();
		camera.AddComponent<ShakeCamera> ();

		car = make ("car");
		car.transform.position = new Vector3 (-4.2f, 0, 0);
		car.AddComponent<Collider> ().size = new Vector3 (2, 1.5f, 4);
		car.AddComponent<AudioSource> ();
		var player = car.AddComponent<PlayerScript> ();
		player.wheelFR = make ("wheelFR", car);
		player.wheelFL = make ("wheelFL", car);
		player.wheelRL = make ("wheelRL", car);
		player.wheelRR = make ("wheelRR", car);
		player.checkPointSound = new AudioClip { name = "checkPoint" };
		player.dust1 = make ("dust1").AddComponent<ParticleSystem> ();
		player.dust2 = make ("dust2").AddComponent<ParticleSystem> ();
		player.particles = make ("particles").AddComponent<ParticleSystem> ();

		// The checkpoint spans all four lanes.
		var checkPoint = make ("checkPoint");
		// Boxes overlap when twice the gap between centres is under the sum of sizes on every
		// axis: with the car at x -4.2 and this box at x 0, 8.4 < 2 + 12; along z they touch while
		// 2·|dz| < 4 + 4, that is, within 4 units.
		checkPoint.AddComponent<Collider> ().size = new Vector3 (12, 4, 4);
		player.checkPoint = checkPoint;

		var hud = make ("hud");
		player.pauseButton = make ("pauseButton", hud);
		player.levelText = text ("levelText", hud, "LEVEL 1");
		player.levelText2 = text ("levelText2", hud, "LEVEL 1");
		player.scoreText = text ("scoreText", hud, "Score 0");
		player.timeupText = text ("timeupText", hud, "TIME UP", false);
		player.loader = screen ("loader");
		player.pausePopup = screen ("pausePopup");
		player.exitPopup = screen ("exitPopup");
		player.gameoverPopup = screen ("gameoverPopup");

		var road = make ("road").AddComponent<roadScript> ();
		road.road2 = make ("road2");
		road.road2.transform.position = new Vector3 (0, 0, c.roadStart);
		road.playerCar = car;
		road.checkPoint = checkPoint;
		road.timerText = text ("timerText", hud, "60");
		road.distanceText = text ("distanceText", hud, "");
		// The slider is also kept in the static field so the speed command can set it; each
		// changed value then calls road.speedController.
		road.slider = slider = make ("slider", hud).AddComponent<Slider> ();
		slider.onValueChanged += road.speedController;
		road.carsArray = new [] { carPrefab ("car1"), carPrefab ("car2"), carPrefab ("car3") };
		road.itemsArray = new [] { prefab ("tree", 0), prefab ("sign", 0) };
		road.buildingArray = new [] { prefab ("house", 80), prefab ("tower", -80) };
		foreach (var item in road.itemsArray) {
			item.AddComponent<itemsScript> ();
		}

		var sound = make ("sound").AddComponent<soundScript> ();
		sound.soundOn = screen ("soundOn");
		sound.soundOff = screen ("soundOff", false);

		var popup = player.gameoverPopup;
		var gameover = popup.AddComponent<gameoverScript> ();
		popup.AddComponent<facebookScript> ();
		gameover.loader = player.loader;
		gameover.scoreText = text ("scoreText", popup, "");
		gameover.highscoreText = text ("highscoreText", popup, "");
		gameover.levelText = text ("levelText", popup, "");
		gameover.highlevelText = text ("highlevelText", popup, "");

		button (hud, player.ControlCar, "left", "right");
		button (player.pauseButton, s => player.pauseGame (), "pause");
		button (player.pausePopup, player.gotoMenu, "menu");
		button (player.exitPopup, player.gotoMenu, "yes", "no");
		button (hud, s => sound.muteSound (), "sound");
		button (popup, gameover.buttonsControlls, "again", "home", "share");
	}

	/// <summary>
	/// Carries out one typed command, each taking one frame but wait, then prints the screen.
	/// </summary>
	public static void command(string line){
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		// wait takes seconds, parsed in the invariant culture, and Engine.Run rounds them to 0.02
		// s frames, so wait 1 runs 50 frames; a wait with no number throws.
		if (words [0] == "wait") {
			Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
		} else if (words [0] == "escape") {
			// Press holds Escape for just one frame, since Engine clears keys at the end of each
			// frame.
			Engine.Press (KeyCode.Escape);
		} else if (words [0] == "speed" && slider != null) {
			slider.value = float.Parse (words [1], CultureInfo.InvariantCulture);
			Engine.Frame ();
		} else if (buttons.TryGetValue (words [0], out var b) && b.holder.activeInHierarchy) {
			b.click ();
			Engine.Frame ();
		} else {
			Console.WriteLine ("no such button on screen: " + line);
		}
		if (!Engine.quit) {
			show ();
		}
	}

	public static void show(){
		var shown = screens.Where (s => s.activeInHierarchy).Select (s => s.name);
		Console.WriteLine ("[" + Application.loadedLevelName + "] " + string.Join (", ", shown));
		// Texts are listed in Engine.objects order, leaving out disabled, hidden and empty ones;
		// timeupText, for one, starts disabled.
		var texts = Engine.objects.Select (o => o.GetComponent<Text> ()).Where (t => t != null && t.IsActive () && t.text != "");
		foreach (var t in texts) {
			Console.WriteLine ("  " + t.gameObject.name + ": " + t.text);
		}
		if (car != null) {
			Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "  car x {0:0.00}, speed {1:0.0}", car.transform.position.x, c.speed));
		}
	}
}
