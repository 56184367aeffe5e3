/*
 * Holds a pause flag, the player object and joystick axes copied by SetJoy.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public bool pause;
	public float xinput, yinput;
	public GameObject player;

	public void SetJoy(Vector2 v){
		xinput = v.x;
		yinput = v.y;
	}
}
