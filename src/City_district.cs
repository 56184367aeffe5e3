/*
 * Each frame, activates districts within 100 units of this object and deactivates the rest,
 * calling SetActive only when the state changes.
 */
using UnityEngine;

public class City_district : MonoBehaviour {
	public GameObject[] district;

	void Update () {
		for (int i = 0; i < district.Length; i++) {
						Vector3 delta = district[i].transform.position - transform.position;
						float distance = delta.magnitude;
						if (distance < 100){
				if(district[i].activeSelf == false){
					district[i].SetActive(true);
				}
				
				}else{
						        if(district[i].activeSelf == true){
								district[i].SetActive(false);
						}
				}
				}
	}
}
