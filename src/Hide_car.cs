/*
 * Each frame, activates every listed car within 100 units of this object and deactivates those
 * farther away, calling SetActive only when the state changes.
 */
using UnityEngine;

public class Hide_car : MonoBehaviour {

    public GameObject[] car;
	
	void Update () {
        for (int i = 0; i < car.Length; i++)
        {
            float distance = (car[i].transform.position - transform.position).magnitude;
            if (distance < 100) //повышение fps
            {
                if (!car[i].activeSelf)
                    car[i].SetActive(true);
            }
            else
            {
                if (car[i].activeSelf)
                    car[i].SetActive(false);
            }
        }
	}
}
