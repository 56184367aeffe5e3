/*
 * Links a path point to the next point, a Control and a Pointer.
 */
using UnityEngine;

public class Path_point : MonoBehaviour {

	public Control control;
	public GameObject next_point;
	public Pointer pointer;
}
