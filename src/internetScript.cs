/*
 * Starts one web request at Start, survives scene loads, and once the request finishes sets
 * c.isInternet by whether it reported an error.
 */
using UnityEngine;

public class internetScript : MonoBehaviour {

	private static WWW www;

	void Start () {
		DontDestroyOnLoad(this);
		www = new WWW("http://google.com");
	}

	void Update () {

		if (www.isDone) {
			if (www.error == null){
				c.isInternet = true;
			}
			else{
				c.isInternet = false;
			}
		}

	}
}
