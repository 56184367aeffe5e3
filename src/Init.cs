/*
 * Instantiates each prefab in g once when this object awakes.
 */
using UnityEngine;

public class Init : MonoBehaviour
{
	public GameObject[] g;

	void Awake(){
		for (int i = 0; i < g.Length; i++) {
				
			Instantiate (g [i]);
		}

	}
}
