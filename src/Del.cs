/*
 * Destroys its object once 101 fixed physics steps have passed.
 */
using UnityEngine;

public class Del : MonoBehaviour {
    int t;
	void Start () {
        t = 0;
	}
	
	void FixedUpdate () {
        t++;
        if (t > 100) Destroy(gameObject);
	}
}
