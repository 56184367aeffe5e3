/*
 * Starts the audio source if it is not already playing, then alternates red and blue light objects
 * on a counter that advances once per fixed step. After a reset, blue stays on for three steps, so
 * each colour holds about three steps, faster than Migalka's ten-step cycle.
 */
using UnityEngine;

public class migalka : MonoBehaviour {

    public AudioSource migalka_sound;
    public GameObject migalka_red;
    public GameObject migalka_blue;

    int migalka_t;

    void Start()
    {
        migalka_t = 0;

        if (!migalka_sound.isPlaying)
        {
            migalka_sound.Play();
        }
    }

    void FixedUpdate()
    {
        migalka_t++;
    }

    void Update()
    {
        // Red turns on once the counter reaches 3; blue and a reset follow at 6 or more.
        if (migalka_t >= 3 && migalka_t < 6)
        {
            migalka_red.SetActive(true);
            migalka_blue.SetActive(false);
        }
        else if (migalka_t >= 6)
        {

            migalka_red.SetActive(false);
            migalka_blue.SetActive(true);
            migalka_t = 0;
        }
        
    }

}
