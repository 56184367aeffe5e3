/*
 * Ends the game when the player on foot touches water or an object named "Car_player1", which
 * includes the AI cars Res_Car spawns. It spawns blood, hides the player, pauses and shows the end
 * menu.
 */
using UnityEngine;

public class Death_player : MonoBehaviour
{
    public Control control;
    public GameObject player;


    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Water"
            || other.name == "Car_player1")
        {
            GameObject clone = (GameObject)Instantiate(Resources.Load("Blood_man", typeof(GameObject)));
            clone.transform.position = new Vector3(transform.position.x, transform.position.y+0.8f, transform.position.z);
            player.GetComponent<Renderer>().enabled = false;
            control.Pause = true;
            Time.timeScale = 0;
            control.end_menu.SetActive(true);
            // A destroyed object gets no more trigger callbacks, so this sequence cannot run
            // twice.
            Destroy(gameObject);
        }
    }
}
