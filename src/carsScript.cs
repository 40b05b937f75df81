/*
 * Moves another car relative to the player: its own speed is 10 and it shifts by the difference
 * from c.speed, forward when the player is slower and backward when faster.
 */
using UnityEngine;

public class carsScript : MonoBehaviour {

	public GameObject wheelFR;
	public GameObject wheelFL;
	public GameObject wheelRL;
	public GameObject wheelRR;

	float speed = 10f;

	void FixedUpdate () {
		if(!c.timeUp && !c.pause){
			if(c.powerOff){
				speed = 0;
			}
			else{
				speed = 10f;
			}
			// With c.speed 4 the car advances 6 units per second; with c.speed 25 the next branch
			// moves it back 15.
			if (c.speed < speed && !c.powerOff) {
				transform.Translate (Vector3.forward * (speed - c.speed) * Time.fixedDeltaTime);
				wheelFR.transform.Rotate ((speed - c.speed) * Time.fixedDeltaTime, 0, 0);
				wheelFL.transform.Rotate ((speed - c.speed) * Time.fixedDeltaTime, 0, 0);
				wheelRL.transform.Rotate ((speed - c.speed) * Time.fixedDeltaTime, 0, 0);
				wheelRR.transform.Rotate ((speed - c.speed) * Time.fixedDeltaTime, 0, 0);
			} else if (c.speed > speed) {
				transform.Translate (-Vector3.forward * (c.speed - speed) * Time.fixedDeltaTime);
				wheelFR.transform.Rotate ((c.speed - speed) * Time.fixedDeltaTime, 0, 0);
				wheelFL.transform.Rotate ((c.speed - speed) * Time.fixedDeltaTime, 0, 0);
				wheelRL.transform.Rotate ((c.speed - speed) * Time.fixedDeltaTime, 0, 0);
				wheelRR.transform.Rotate ((c.speed - speed) * Time.fixedDeltaTime, 0, 0);
			}

		}
	}
}
