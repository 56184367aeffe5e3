/*
 * Animates the button whose GameObject name matches UI.button. State 2 shrinks it along 1 −
 * 0.15·|sin t| until the curve turns back up, then holds it at 0.85 in state 1. After release, it
 * grows along the cos curve until that turns down, then snaps to 1 in state 0. t advances 20 per
 * second, so each half-swing takes about 0.08 s.
 */
using UnityEngine;

public class Button : MonoBehaviour {
		int state = 0;
		float t = 0;
	float lastScale = 1;
	// Update is called once per frame
	void Update () {
		int pressed = 0;
		if(gameObject.name == UI.button) {
				if (state == 0){
					state = 2;
				}
			pressed = 1;

		}
			if (state == 2){
				t += 20 * Time.deltaTime;
				float f = (Mathf.Abs(Mathf.Sin (t)) * -0.15f + 1);
				
				// A rising value means the |sin| peak has passed, so the scale locks at its
				// minimum.
				if (f > lastScale) {
					transform.localScale = new Vector3(.85f,.85f,1);
					t = 0;
					state = 1;
				} else {
					transform.localScale = new Vector3(f,f,1);
					lastScale = f;
				}
			}else if(state == 1 && pressed != 1){
				t += 20 * Time.deltaTime;
				float f = (Mathf.Abs(Mathf.Cos (t)) * -0.15f + 1);
				
				// A falling value means |cos| has passed zero, so the button is back at full size.
				if (f < lastScale) {
					transform.localScale = new Vector3(1,1,1);
					t = 0;
					state = 0;
					lastScale = 1;
				} else {
					transform.localScale = new Vector3(f,f,1);
					lastScale = f;
				}
			} 
	}
}
