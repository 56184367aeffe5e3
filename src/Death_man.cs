/*
 * Kills a pedestrian when the player car or an object named "collider" enters its trigger. It
 * spawns blood chosen by the woman flag, frees the pedestrian's spawner slot and destroys the
 * pedestrian.
 */
using UnityEngine;

public class Death_man : MonoBehaviour
{
    public Ai_Man ai_Man;
    public GameObject man;
    public bool woman;

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Car_player1" || other.name == "collider")
        {
            GameObject clone;
            if (woman)
                clone = (GameObject)Instantiate(Resources.Load("Blood_woman", typeof(GameObject)));
            else
                clone = (GameObject)Instantiate(Resources.Load("Blood_man", typeof(GameObject)));
            clone.transform.position = new Vector3(transform.position.x, transform.position.y+0.8f, transform.position.z);


            // Zeroing the slot lets Res_Man spawn a new pedestrian into index i.
            ai_Man.res_Man.man[ai_Man.i] = 0;
            Destroy(man);
        }
    }
}
