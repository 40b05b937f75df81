using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

// The game keeps its state in the statics of c, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from nothing: no objects, the statics of c as at launch, no saved preferences,
/// the internet check pointed at a closed port on this machine, and the printed lines caught.
/// </summary>
public abstract class scene_test {

	protected StringWriter output = new StringWriter ();

	// The statics of c as the game starts, taken before any test changes them.
	static FieldInfo[] state = typeof(c).GetFields (BindingFlags.Public | BindingFlags.Static);
	static object[] initial = state.Select (f => f.GetValue (null)).ToArray ();

	protected static void resetState(){
		for (int i = 0; i < state.Length; i++) {
			state [i].SetValue (null, initial [i]);
		}
	}

	protected scene_test(){
		Engine.Reset ();
		resetState ();
		File.Delete ("PlayerPrefs.txt");
		AdNetworkClient.failure = null;
		AudioListener.volume = 1;
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:9");
		Console.SetOut (output);
		scenes.register ();
	}

	protected static void load(string scene){
		Application.LoadLevel (scene);
		Engine.Frame ();
	}

	protected static void startGame(){
		load ("menuScreen");
		scenes.command ("play");
		Engine.Run (1);
		Assert.Equal ("game", Application.loadedLevelName);
	}

	protected static bool shown(string name){
		return GameObject.Find (name) != null;
	}
}
