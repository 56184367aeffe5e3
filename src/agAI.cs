/*
 * Routes a navmesh agent between waypoint triggers, each entry picking one of that node's two
 * exits at random with a new random speed, while Update keeps it facing that target. Cars follow
 * only car nodes, other agents only regular ones, and touching the player ends the game.
 */
using UnityEngine;

public class agAI : MonoBehaviour
{
    NavMeshAgent agent;
    float t;
    PlayerController plc;
    Vector3 target;

    void Awake()
    {
        t = 0.2f;
		plc = GameObject.Find ("Main Camera").GetComponent<PlayerController> ();
		agent = GetComponent<NavMeshAgent> ();
    }

	// Use this for initialization
    void Start()
    {
        agent.speed = 0.5f;
    }

	// Update is called once per frame
    void Update()
    {   
		// Before the first node is entered, target is still the zero vector, so the agent faces
		// the world origin.
		transform.LookAt(target);
    }

    void OnTriggerEnter(Collider col)
    {
		if (col.gameObject.CompareTag("agNodeAI") && !this.gameObject.CompareTag("Car")) {
			if (this.gameObject.CompareTag ("Prisoner"))
				agent.speed = Random.Range (4f, 7.5f);
			else
				agent.speed = Random.Range (2f, 4f);

			// Integer Random.Range excludes the upper bound, so this gives 1 or 2, an even split
			// between tr1 and tr2.
			if (Random.Range (1, 3) == 1) {
				target = col.gameObject.GetComponent<agWaypoint> ().tr1.position;
			} else {
				target = col.gameObject.GetComponent<agWaypoint> ().tr2.position;
			}
			agent.SetDestination (target);
		} else if (col.gameObject.CompareTag("agNodeAICar") && this.gameObject.CompareTag("Car")) {
			agent.speed = Random.Range (7f, 12f);
			if (Random.Range (1, 3) == 1) {
				target = col.gameObject.GetComponent<agWaypoint> ().tr1.position;
			} else {
				target = col.gameObject.GetComponent<agWaypoint> ().tr2.position;
			}
			agent.SetDestination (target);
		}
		else if(col.gameObject.CompareTag("Player"))
		{
			GameObject.Find("GUI").GetComponent<Control>().Pause = true;
			GameObject.Find("life_start").SetActive(false);
			Time.timeScale = 0;
			GameObject.Find("GUI").GetComponent<Control>().end_menu.SetActive(true);
		}
    }
}
