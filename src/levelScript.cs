/*
 * Sets car spacing, car count and dust size for the current level in tiers: 1, 2–5, 6–10 and above
 * 10; the integer Random.Range excludes its maximum, so car counts are 1–3, 2–3, then always 3.
 */
using UnityEngine;

public class levelScript : MonoBehaviour {

	public void checkLevel(){
		if(c.level == 1){
			c.distanceBetweenCars = Random.Range(45, 55);
			c.carsQty = Random.Range(1, 4);
			c.dust = 10f;
		}

		else if(c.level >= 2 && c.level <= 5){
			c.distanceBetweenCars = Random.Range(40, 50);
			c.carsQty = Random.Range(2, 4);
			c.dust = 20f;
		}

		else if(c.level >= 6 && c.level <= 10){
			c.distanceBetweenCars = Random.Range(30, 40);
			c.carsQty = Random.Range(3, 4);
			c.dust = 30f;

		}

		else{
			c.distanceBetweenCars = Random.Range(25, 35);
			c.carsQty = Random.Range(3, 4);
			c.dust = 40f;
		}
	}
}
