/*
 * Holds shared pointer state that Control and Button read. ButtonPick raycasts from GUICam at the
 * pointer and, while pressed, stores the hit point and collider name in button with Click set. On
 * the first frame without a press, it sets butt to 1 if Click was set. One more frame with nothing
 * pressed resets button and butt, so a release is visible for about one frame unless a caller
 * clears it first. TouchPad is false after Awake, so the mouse path runs.
 */
using UnityEngine;

public class UI : MonoBehaviour {
	public static int Click;
	public static int butt;
	public static string button = null;
	public static float x;
	public static float y;
	
	public static float x1;
	public static float y1;


	public static bool TouchPad;
	void Awake () {
		TouchPad = false; //trackpad or mousepad
	}
	//touch
	public static void ButtonPick (Camera GUICam, int mode) {
		//touchpad
		if(TouchPad == true) {
		if(mode == 0) {
		
			// In touch mode, only the first collider hit while Click is 0 is recorded, so the
			// pressed button stays fixed.
			foreach(Touch touch in Input.touches){
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled){
					RaycastHit hit;
					Ray ray = GUICam.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, -100.0f));
					Physics.Raycast(ray, out hit);
					if(hit.collider != null && Click == 0) { 
						x = hit.point.x;
						y = hit.point.y;
						button = hit.collider.name;
						Click = 1;
					}
				} else {
					if(Click == 1) {
						butt = 1;
						Click = 0;
					} else {
						button = null;
						butt = 0;
					}
				}
			} 
			}
		}else {
			//mousepad
			if(mode == 0) {
				if(Input.GetMouseButton(0))  {
				
				RaycastHit hit;
				Ray ray = GUICam.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -100.0f));
				Physics.Raycast(ray, out hit);
				if(hit.collider != null) { 
						
					x = hit.point.x;
					y = hit.point.y;
						
						x1 = hit.collider.transform.position.x;
						y1 = hit.collider.transform.position.y;

						// In mouse mode, button is overwritten every held frame, so dragging onto
						// another collider changes which button is released.
						button = hit.collider.name;
					if(Click == 0) {
						Click = 1;
					}
				}
				} else {
					// The first frame after a press ends reports it via butt. A later frame with
					// Click already 0 clears both fields.
					if(Click == 1) {
						butt = 1;
						Click = 0;
					} else {
					button = null;
					butt = 0;
					}
				}
			} else {
				RaycastHit hit;
				Ray ray = GUICam.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -100.0f));
				Physics.Raycast(ray, out hit);
				// Mode 1 only updates the hit point; if nothing is hit, the default RaycastHit
				// point is zero.
				x = hit.point.x;
				y = hit.point.y;
			}
		}
	}
}
