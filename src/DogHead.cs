/*
 * Catches prisoners entering this trigger: it shows the busted menu, bumps and displays Control's
 * prisoner count against the current level, and freezes the prisoner. Update destroys that
 * prisoner and hides the menu 1.5 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class DogHead : MonoBehaviour
{

	float t;
	GameObject caught;

	void Update(){
		if (t > 0) {
			t-=Time.deltaTime;
			if(t<= 0){
				t = 0;
				Destroy(caught);
				GameObject.Find("GUI").GetComponent<Control>().busted_menu.SetActive(false);
			}
		}
	}
	void OnTriggerEnter(Collider col){

		if (col.gameObject.CompareTag ("Prisoner")) {
			GameObject.Find("GUI").GetComponent<Control>().busted_menu.SetActive(true);
			GameObject.Find("GUI").GetComponent<Control>().prisoners++;
			int prisoners= GameObject.Find("GUI").GetComponent<Control>().prisoners;
			int level = GameObject.Find("GUI").GetComponent<Control>().currentLevel;
			GameObject.Find("GUI").GetComponent<Control>().txtmesh.text = "PRISONERS: "+prisoners+"/"+level;
			t = 1.5f;
			// A prisoner still shown from an earlier catch goes now.
			if (caught != null) { Destroy(caught); }
			caught = col.gameObject;
			// Retagging removes the Prisoner tag, so the same object is not counted again if it
			// reenters.
			caught.tag = "PMan";
			Debug.Log("ASD");
			caught.GetComponent<Animator>().Play("IDLEIDLE");
			caught.GetComponent<NavMeshAgent>().speed = 0;
		}
	}
}
