using UnityEngine;
using UnityEngine.UI;

public class DogHead : MonoBehaviour
{

	float t;
	GameObject g;

	void Update(){
		// t counts down the 1.5 second busted display; at zero the caught prisoner is destroyed
		// and the menu hidden.
		if (t > 0) {
			t-=Time.deltaTime;
			if(t<= 0){
				t = 0;
				Destroy(g);
				GameObject.Find("GUI").GetComponent<Control>().busted_menu.SetActive(false);
			}
		}
	}
	void OnTriggerEnter(Collider col){

		if (col.gameObject.CompareTag ("Prisoner")) {
			GameObject.Find("GUI").GetComponent<Control>().busted_menu.SetActive(true);
			GameObject.Find("GUI").GetComponent<Control>().prisoners++;
			int pris= GameObject.Find("GUI").GetComponent<Control>().prisoners;
			int odg = GameObject.Find("GUI").GetComponent<Control>().currentLevel;
			// With 2 prisoners on level 3, this shows "PRISONERS: 2/3".
			GameObject.Find("GUI").GetComponent<Control>().txtmesh.text = "PRISONERS: "+pris+"/"+odg;
			t = 1.5f;
			// A prisoner still shown from an earlier catch goes now.
			if (g != null) { Destroy(g); }
			g = col.gameObject;
			// The new tag stops the "Prisoner" check from matching this prisoner again.
			g.tag = "PMan";
			Debug.Log("ASD");
			g.GetComponent<Animator>().Play("IDLEIDLE");
			g.GetComponent<NavMeshAgent>().speed = 0;
		}
	}
}
