using UnityEngine;

public class Car_detected : MonoBehaviour {
	public GameObject ugon;
	int i;
	public Control control;
	// Use this for initialization
	void Start () {
		i = 0;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// ugon is turned off on every physics step in which i is still 0.
		if (i == 0) {
						ugon.SetActive (false);
				}
				i = 0;
	}

	void OnTriggerStay(Collider other) {
		if (other.name == "Car_player1") {
			i = 1;
			ugon.SetActive (true);
		}
	}
}
