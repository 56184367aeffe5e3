/*
 * Hides the node's mesh at start; tr1 and tr2 are the exits agents choose between.
 */
using UnityEngine;

public class agWaypoint : MonoBehaviour {
	public Transform tr1, tr2;

	void Awake () {
		GetComponent<MeshRenderer>().enabled = false;
	}
}
