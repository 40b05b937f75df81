/*
 * Places an item on a random side of the road at Start.
 */
using UnityEngine;

public class itemsScript : MonoBehaviour {

	int path;
	// Use this for initialization
	void Start () {
		decidePath ();
	}
	
	void decidePath () {
		// Integer Random.Range excludes its maximum, so path is 1 or 2 and x falls in 30..59 or
		// -60..-31.
		path = Random.Range (1, 3);
		if(path == 1){
			transform.position = new Vector3(Random.Range(30,60),transform.position.y,transform.position.z);
		}
		else if(path == 2){
			transform.position = new Vector3(Random.Range(-60,-30),transform.position.y,transform.position.z);
		}
	}
}
