using UnityEngine;
using System.Collections;

/// <summary>
/// Shakes the camera's position for a moment after a crash, then puts it back where it was.
/// </summary>
public class ShakeCamera : MonoBehaviour {

	public float shakeTime = 0.3f;
	public float shakeAmount = 0.2f;

	bool shaking;

	public void DoShake(){
		if (!shaking) {
			StartCoroutine (shake ());
		}
	}

	IEnumerator shake(){
		shaking = true;
		Vector3 startPosition = transform.position;
		for (float t = 0; t < shakeTime; t += Time.deltaTime) {
			transform.position = startPosition + new Vector3 (Random.Range (-shakeAmount, shakeAmount), Random.Range (-shakeAmount, shakeAmount), 0);
			yield return null;
		}
		transform.position = startPosition;
		shaking = false;
	}
}
