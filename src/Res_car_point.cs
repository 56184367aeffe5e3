/*
 * Marks a car spawn point as usable. Contact with a "Car_player1" object deactivates it and sets t
 * to 25. After that, t climbs and the point reactivates past 50, about a quarter second after the
 * car leaves.
 */
using UnityEngine;

public class Res_car_point : MonoBehaviour {

    float t;
    public bool activ;

    void Start()
    {
        t = 0;
        activ = true;
    }

    void Update()
    {
        if (!activ)
        {
            if (t > 50)
            {
                activ = true;
                t = 0;
            }
            else
            {
                // Adds 100 per second.
                t = t + Time.deltaTime*100;
            }
        }
    }


    void OnTriggerStay(Collider other) 
    {
        if (other.name == "Car_player1")
        {
            activ = false;
            t = 25;

        }
    
    }

    void OnTriggerEnter(Collider other) 
    {
        if (other.name == "Car_player1")
        {
            activ = false;
            t = 25;
        }
    }
}
