/*
 * Records each button's starting position in Awake, then scales its x by the screen aspect over
 * the design aspect w/h; pressing U reapplies it.
 */
using UnityEngine;

public class agResizer : MonoBehaviour {
	
	public GameObject[] btn;
	Vector3[] vbtn; 
	float k = 1.0f;
	
	public float w = 4.0f;
	public float h = 3.0f; 
	float cw, ch, ck;

	public void ResizeGUI(){
		k = w/h;
		cw = Screen.width;
		ch = Screen.height;
		ck = cw/ch;
		for(int i =0; i< btn.Length; i++)
		{
			// For example, a 16:9 screen against 4:3 gives a factor of 1.333, moving x = 3 to 4.
			btn[i].transform.position = new Vector3(vbtn[i].x*ck/k, vbtn[i].y,vbtn[i].z);
		}
	}

	public void Awake () {
		vbtn = new Vector3[btn.Length];
		for(int i =0; i< btn.Length; i++)
		{
			vbtn[i] = btn[i].transform.position;
		}
		ResizeGUI();
	}

	public void Update () {
		if (Input.GetKeyDown(KeyCode.U)) ResizeGUI ();
	}
}
