using UnityEngine;

public class ON : MonoBehaviour {	
	// Use this for initialization
	void Start () {
		// Stops the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//dont delete on level load
		DontDestroyOnLoad (gameObject);
	}
}
