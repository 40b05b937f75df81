/*
 * Each frame, sets volume and the on/off icons from the shared sound, pause and time-up flags;
 * muteSound flips sound only while unpaused and before time is up.
 */
using UnityEngine;

public class soundScript : MonoBehaviour {

	public GameObject soundOn, soundOff;

	void Update () 
	{
		if ((c.isSound == true) && (c.pause == false))
		{
			if (c.timeUp == false) 
			{
				AudioListener.volume = 1;
				soundOn.SetActive (true);
				soundOff.SetActive (false);
			}
			else 
			{
				// Once time is up, the volume fades by 0.03 per frame.
				if (AudioListener.volume >= 0)
					AudioListener.volume -= 0.03f;
			}

		} 
		else 
		{
			AudioListener.volume = 0;
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}
	}

	//Mute Sound
	public void muteSound()
	{
		//Mute Sources
		if ((c.isSound == true) && (c.timeUp == false) && (c.pause == false))
			c.isSound = false;
		else if((c.timeUp == false) && (c.pause == false))
			c.isSound = true;
	}
}
