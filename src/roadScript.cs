using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Drives the endless road: two road pieces leapfrog, and cars, roadside items and buildings are
/// spawned at roadStart and scroll toward the player.
/// </summary>
public class roadScript : MonoBehaviour {

	public GameObject[] carsArray, itemsArray, buildingArray;
	private GameObject firstCar, lastCar, lastItem, lastBuilding;
	public GameObject playerCar, road2;
	public GameObject checkPoint;
	public Text timerText, distanceText;
	private List<GameObject> activeCars = new List<GameObject>();
	public List<GameObject> activeItems = new List<GameObject>();
	public List<GameObject> activeBuildings = new List<GameObject>();
	private float localSpeed, localDistance;
	/// <summary>
	/// Lane x positions; carsSpawning uses the first carsQty entries after shuffling, so carsQty
	/// must not exceed 4 or the length of carsArray.
	/// </summary>
	private float[] trackArray = new float [] {1.4f, -1.4f, 4.2f, -4.2f};
	public Slider slider;
	private levelScript levels;

	void Awake()
	{
		// Set in Awake before carsSpawning, which calls levels.checkLevel.
		levels = GameObject.Find ("Main Camera").GetComponent<levelScript> ();
		// Spawned in Awake so activeCars is never empty when Update reads activeCars[0].
		carsSpawning ();
	}

	// Use this for initialization
	void Start () 
	{
		// Items and buildings are seeded here so the list reads in checkItemsActivities and
		// checkBuildingsActivities never hit an empty list.
		initItems ();
		initBuildings ();

		//reset game stats
		c.level = 1;
		c.localDistance = 0;
		c.accidentCount = 0;
		c.currentScore = 0;
		c.speed = 0;
	}

	void FixedUpdate()
	{
		//reset checkpoint to default zPos if it
		//passes final road zPos
		if (checkPoint.transform.position.z <= -10)
			checkPoint.transform.position = new Vector3 (checkPoint.transform.position.x, 
				checkPoint.transform.position.y, c.checkPointZPosition);
		
		if ((c.timeUp == false) && (c.pause == false))
		{
			//moving checkpoint
			checkPoint.transform.Translate(-Vector3.forward * c.speed * Time.deltaTime);

			//moving roads
			transform.Translate (-Vector3.forward * c.speed * Time.fixedDeltaTime);
			// Both roads move by the same step, so their gap stays fixed until moveRoads wraps one
			// of them.
			road2.transform.Translate (-Vector3.forward * c.speed * Time.fixedDeltaTime);
		}

	}

	void Update () 
	{
		//provide timer
		timerText.text = Mathf.Floor (c.timer).ToString ();

		if ((c.timeUp == false) && (c.pause == false))
		{
			//update road positions
			moveRoads ();

			//update distance
			calculateDistance ();

			//calculate Checkpoint
			calculateCheckpoint ();

			//update cars activities
			checkCarsActivities ();

			//update item activities
			checkItemsActivities ();

			//update building activities
			checkBuildingsActivities ();
		}

		//update slider position if paused
		if (c.pause == true)
			slider.value = localSpeed;

		//calculate speed
		calculateSpeed ();
	}

	/// <summary>
	/// When one road passes roadEnd it jumps to roadStart and the other is snapped to z 0, which
	/// clears any drift between the two pieces.
	/// </summary>
	void moveRoads()
	{
		//check road 1 and move it
		if (transform.position.z <= c.roadEnd)
		{
			transform.position = new Vector3 (transform.position.x,
				transform.position.y, c.roadStart);

			road2.transform.position = new Vector3 (road2.transform.position.x,
				road2.transform.position.y, 0);
		}

		//check road 2 and move it
		else if (road2.transform.position.z <= c.roadEnd)
		{
			road2.transform.position = new Vector3 (road2.transform.position.x,
				road2.transform.position.y, c.roadStart);

			transform.position = new Vector3 (transform.position.x,
				transform.position.y, 0);
		}
	}

	//Initialization buildings
	void initBuildings()
	{
		//initiate building ZPos
		float buildingZPos = Random.Range (15, 25);

		// Two starting buildings, the first at z 15 to 25 and the second 60 to 80 further on, for
		// example 20 then 90.
		for(int i = 0; i < 2; i++)
		{
			//spawn random buildings with random distance
			c.distanceBetweenBuildings = Random.Range (100, 200);
			GameObject building = buildingArray [Random.Range (0, buildingArray.Length)];
			building = (GameObject)Instantiate (building, new Vector3 (building.transform.position.x, 
				building.transform.position.y, buildingZPos), building.transform.rotation);
			activeBuildings.Add (building);

			//increase building zPos
			buildingZPos += Random.Range (60, 80);
		}
	}

	//Initialized Items
	void initItems()
	{
		//initiate itemZpos
		float itemZPos = 20;

		// Six starting items 25 apart: z 20, 45, 70, 95, 120, 145.
		for(int i = 0; i < 6; i++)
		{
			//spawn random items with random distance 
			c.distanceBetweenItems = Random.Range (20, 50);
			GameObject item = itemsArray [Random.Range (0, itemsArray.Length)];
			item = (GameObject)Instantiate (item, new Vector3 (item.transform.position.x, item.transform.position.y, itemZPos),
				item.transform.rotation);
			activeItems.Add (item);

			//increase Z position of item
			itemZPos += 25;
		}
	}

	void buildingSpawning()
	{
		//spawn random building with random distance
		c.distanceBetweenBuildings = Random.Range (100, 200);
		GameObject building = buildingArray [Random.Range (0, buildingArray.Length)];
		building = (GameObject)Instantiate (building, new Vector3 (building.transform.position.x, building.transform.position.y,
			c.roadStart), building.transform.rotation);
		activeBuildings.Add (building);
	}

	//item Spawning
	void itemSpawning()
	{
		//spawn new random Items with random distance
		c.distanceBetweenItems = Random.Range (20, 50);
		GameObject item = itemsArray [Random.Range (0, itemsArray.Length)];
		item = (GameObject)Instantiate (item, new Vector3 (item.transform.position.x, item.transform.position.y,
			c.roadStart), item.transform.rotation);
		activeItems.Add (item);
	}

	//Check buildings activities
	void checkBuildingsActivities()
	{
		//get the last building from the list
		lastBuilding = activeBuildings[activeBuildings.Count - 1];

		//check building distances
		if (lastBuilding.transform.position.z <= (c.roadStart - c.distanceBetweenBuildings))
			if ((checkPoint.transform.position.z >= (c.roadEnd + 20)) || checkPoint.transform.position.z <= (c.roadEnd - 20))
			buildingSpawning ();

		// RemoveAt shifts later entries down without a matching i--, so the building after a
		// removed one is not moved this frame.
		for (int i = 0; i < activeBuildings.Count; i++) 
		{
			//moving active buildings
			activeBuildings[i].transform.Translate(-Vector3.forward * c.speed * Time.deltaTime);

			//check if building passed the road and destroy it
			if(activeBuildings[i].transform.position.z <= -500)
			{
				Destroy (activeBuildings [i]);
				activeBuildings.RemoveAt (i);
			}
		}
	}

	//Check items activities
	void checkItemsActivities()
	{
		//get the last Item from the list
		lastItem = activeItems[activeItems.Count - 1];

		//check items distances
		if (lastItem.transform.position.z <= (c.roadStart - c.distanceBetweenItems))
			itemSpawning();

		// i steps back after RemoveAt, so the item that shifts down is still moved this frame.
		for (int i = 0; i < activeItems.Count; i++) 
		{
			//moving active items
			activeItems[i].transform.Translate(-Vector3.forward * c.speed * Time.deltaTime);

			//check if item passed the road and destroy it
			if(activeItems[i].transform.position.z <= 0)
			{
				Destroy (activeItems [i]);
				activeItems.RemoveAt (i);
				i--;
			}
		}
	}

	//car Activities
	void checkCarsActivities()
	{
		//get first car in the list for player control
		firstCar = activeCars[0];

		//get last car in the list for car spawning
		lastCar = activeCars[activeCars.Count - 1];

		//check cars distances
		if (lastCar.transform.position.z <= (c.roadStart - c.distanceBetweenCars))
			carsSpawning ();

		//cut power if the front car
		//passed finish line (roadStart)
		if (firstCar.transform.position.z >= c.roadStart)
			c.powerOff = true;

		//restore power if the front car
		//is before finish line (roadStart)
		if (firstCar.transform.position.z < c.roadStart)
			c.powerOff = false;

		// Cars ahead of roadStart + 10 are only culled while more than three remain, which keeps
		// activeCars[0] valid on the next frame.
		for (int i = 0; i < activeCars.Count; i++) 
		{
			//check if front car passed the road and destroy it
			if ((activeCars.Count) > 3) {
				if (activeCars [i].transform.position.z >= (c.roadStart + 10)) {
					Destroy (activeCars [i]);
					activeCars.RemoveAt (i);
					continue;
				}
			}

			//destroy non active cars
			if(activeCars[i].transform.position.z <= -3.5f)
			{
				Destroy (activeCars [i]);
				activeCars.RemoveAt (i);
			}
		}
	}

	//Car Spawning
	void carsSpawning()
	{
		//check Level
		levels.checkLevel();

		//shuffle the array to get a random one
		shuffleCarsArray ();
		// Shuffling lanes and meshes separately pairs each spawned car with a random mesh and a
		// distinct lane.
		shuffleTrackArray ();

		//spawn cars and save them in activeCars List
		for (int i = 0; i < c.carsQty; i++) 
		{
			GameObject newMesh = carsArray [i];
			newMesh = (GameObject)Instantiate (newMesh, new Vector3 (trackArray [i], newMesh.transform.position.y, 
				c.roadStart), newMesh.transform.rotation);
			activeCars.Add (newMesh);
		}
	}

	//shuffle car meshs
	void shuffleCarsArray()
	{
		// Fisher-Yates shuffle: each slot swaps with a random index from i to the end, so every
		// order is equally likely.
		for (int i = 0; i < carsArray.Length; i++) 
		{
			GameObject temp = carsArray[i];
			int random = Random.Range (i, carsArray.Length);
			carsArray [i] = carsArray [random];
			carsArray [random] = temp;
		}
	}

	//shuffle tracks array
	void shuffleTrackArray()
	{
		for (int i = 0; i < trackArray.Length; i++) 
		{
			float temp = trackArray[i];
			int random = Random.Range (i, trackArray.Length);
			trackArray [i] = trackArray [random];
			trackArray [random] = temp;
		}
	}

	//Distance
	void calculateDistance()
	{
		// Distance covered, rounded down: checkpoint spawn z minus the gap still left to the
		// checkpoint, where the gap includes the same +3 offset as calculateCheckpoint.
		c.localDistance = Mathf.Floor (c.checkPointZPosition - 
			((checkPoint.transform.position.z - playerCar.transform.position.z) + 3));
	}

	//Speed
	void calculateSpeed()
	{
		//if player collided reset speed smoothly
		if ((c.collided == true) || (c.frontCollided == true))
		{
			//reduce speed if player collied with side cars
			//or deccrease speed slowly if player colided with front car
			if (c.collided == true) 
			{
				// A side hit drops speed to 1 rather than 0, so the car keeps moving.
				c.speed = 1; // always save distance from other cars

				//reset speed slider
				slider.value = 0;

				//increase accident
				c.accidentCount++;

				//turn off
				c.collided = false;
			}

			//increase speed with 5 to prevent collide
			if(c.frontCollided == true)
			{
				// A front hit adds 5 to speed, and localSpeed is set to 0 so the Lerp below then
				// eases speed back down.
				c.speed += 5;

				//reset speed to 0
				slider.value = 0;

				//increase accident count
				c.accidentCount++;

				//reset local speed
				localSpeed = 0f;

				//turn off
				c.frontCollided = false;
			}
		}

		//this part of code calculate speed properly
		else if (c.speed != localSpeed) 
		{
			// Eases toward the slider speed; it covers about fixedDeltaTime of the gap per frame,
			// roughly 2% at 0.02.
			c.speed = Mathf.Lerp (c.speed, localSpeed, 1 * Time.fixedDeltaTime);
		}

		// Runs even while paused or after time is up, so speed is forced to 0 once the timer ends.
		if (c.timeUp == true)
		{
			c.speed = 0;
			slider.value = 0;
		}			
	}

	//Checkpoint
	void calculateCheckpoint()
	{
		//calculate Checkpoint distance
			if((checkPoint.transform.position.z - playerCar.transform.position.z + 3) >= 0)
				distanceText.text = "DISTANCE LEFT " + Mathf.Floor (checkPoint.transform.position.z - 
					playerCar.transform.position.z + 3) + " m";
	}

	//Speed Controller
	public void speedController(float value)
	{
		// Slider input is ignored while paused; Update then resets the slider to localSpeed.
		if (c.pause == false)
			localSpeed = value;
	}

}
