/*
 * Alternates two light objects on a counter that advances each fixed step. Red shows from 10 to
 * 19, then at 20 blue takes over and the counter restarts, so each colour holds about ten steps.
 */
using UnityEngine;

public class Migalka : MonoBehaviour {

    public GameObject migalka_red;
    public GameObject migalka_blue;

    int migalka_t;

    void Start()
    {
        migalka_t = 0;
    }

    void FixedUpdate()
    {
        migalka_t++;
    }

    void Update()
    {
        if (migalka_t >= 10 && migalka_t < 20)
        {
            migalka_red.SetActive(true);
            migalka_blue.SetActive(false);
        }
        else if (migalka_t >= 20)
        {

            migalka_red.SetActive(false);
            migalka_blue.SetActive(true);
            migalka_t = 0;
        }
        
    }

}
