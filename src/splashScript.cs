using System.Collections;
using UnityEngine;

public class splashScript : MonoBehaviour 
{

	public int timeDelay;
	// Update is called once per frame
	void Update ()
	{
		// A new coroutine starts every frame; the scene load happens once the first one has waited
		// timeDelay seconds.
		StartCoroutine (counter());
	}

	IEnumerator counter()
	{	
		yield return new WaitForSeconds (timeDelay);
		Application.LoadLevel ("menuScreen");
	}
}
