/*
 * Tracks the player car's health from trigger contacts. Entering a trigger named "Water" sets
 * health to zero, spawns an explosion at the car, pauses the game through the shared Control and
 * the global time scale, and shows the end menu. Any other trigger not in the exception list costs
 * one health point and plays the hit clip.
 */
using UnityEngine;

public class Damage_car : MonoBehaviour
{
    public int health;
    public Control control;
    public Cameras cameras;
    
    public AudioClip hit;
    
    public AudioSource damage_audio;

    void Start()
    {
        // Start overwrites any value set in the Inspector, so every car begins at 100.
        health = 100;   //hp
    }

    void Update()
    {
    }

    
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Water") //Затопление
        {
            health = 0;
            GameObject clone = (GameObject)Instantiate(Resources.Load("Explosion", typeof(GameObject)));
            clone.transform.position = transform.position;
            control.Pause = true;
            // A time scale of 0 freezes physics and scaled time for the whole scene, not just this
            // car.
            Time.timeScale = 0;
            control.end_menu.SetActive(true);
            

        }
        // Every other trigger not in this list counts as a crash, so any new marker or spawn zone
        // name must be added here or it will cost health.
        else if(other.name!="road" && other.name != "Terrain_land" && other.name != "point_man" &&
                   other.name != "point_car" && other.name != "res_man" && other.name != "res_car" &&
                   other.name != "Car_detected" && other.name != "point" && other.name != "1" && other.name != "2" &&
                   other.name != "3" && other.name != "4" && other.name != "5" && other.name != "6" && other.name != "7" &&
                   other.name != "8" && other.name != "9" && other.name != "10" && other.name != "11" && other.name != "12" &&
                   other.name != "13" && other.name != "14" && other.name != "15" && other.name != "16" && other.name != "17" &&
                   other.name != "18" && other.name != "19" && other.name != "20" && other.name != "21" && other.name != "22" &&
                   other.name != "23" && other.name != "24" && other.name != "25" && other.name != "26" && other.name != "27" &&
                   other.name != "28" && other.name != "29" && other.name != "30" && other.name != "ai_man") //хп при аварии
        {
            // Each crash costs one point, so a car at 100 needs 100 such contacts to reach 0.
            health--;
            damage_audio.PlayOneShot(hit);
            
        }
    }
    


}
