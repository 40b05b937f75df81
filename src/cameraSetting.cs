using UnityEngine;

public class cameraSetting : MonoBehaviour {

	private float targetWidth = 800; // base screen width
	private float targetHeight = 480; // base screen height
	// Use this for initialization
	void Awake() {
		
		// Fixes the aspect at 800:480 (5:3) whatever the device screen is, so the layout matches
		// the base resolution.
		Camera.main.aspect = targetWidth/ targetHeight;
	}
}
