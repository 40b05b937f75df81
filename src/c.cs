/*
 * Holds the game's shared state as static fields, which PlayerScript, levelScript, carsScript and
 * the menu scripts read and write; being static, the values outlive scene loads, so a new run must
 * reset what it needs.
 */
using UnityEngine;

public class c : MonoBehaviour {

	/// <summary>
	/// Starts at 1 and rises per checkpoint, so screens show level - 1 as levels completed.
	/// </summary>
	public static int  level = 1;
	public static int  highLevel = 1;
	public static float roadStart = 119.0f;
	public static float roadEnd = -119.0f;
	public static int  distanceBetweenCars;
	public static int  distanceBetweenItems ;
	public static int  distanceBetweenBuildings ;
	public static int  distanceBetweenCoines;
	public static int  coineIndex ;
	public static int  carsQty;
	public static int  currentScore;
	public static int  highScore;
	public static int accidentCount;
	public static float speed;
	public static float localDistance;
	public static float totalDistance;
	public static float dust = 10f;
	public static float valueCheck;
	public static float checkPointZPosition= 1600;
	/// <summary>
	/// Counts down from time, the length of each level in seconds.
	/// </summary>
	public static float timer;
	public static float time = 60f;
	public static bool collided;
	public static bool frontCollided;
	public static bool timeUp;
	public static bool pause;
	public static bool isSound = true;
	public static bool isInternet;
	public static bool powerOff;
	public static string ads = "true";
}
