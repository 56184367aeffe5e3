/*
 * Moves a pedestrian with a CharacterController and sets the animator integer "switch" to 1 while
 * walking. While wandering it walks straight ahead. Overlapping a "point_man" trigger may make it
 * head for that point. It removes itself and clears res_Man.man[i] once more than 40 units from
 * res_Man.
 */
using UnityEngine;

public class Ai_Man : MonoBehaviour {
	public float speedMove = 0.1f;
	public Res_Man res_Man;
	public int i;
	private CharacterController controller;
	private Animator animator;
	private bool move;
	private Vector3 target;
	float targetDistance = 2;
	float lifeDistance = 40;
	// Use this for initialization
	void Start () {
		target = Vector3.zero;
		move = false;
		animator = GetComponent<Animator>();
		controller = GetComponent<CharacterController>();
		speedMove = Random.Range(0.02f,0.05f);
		targetDistance = 2;
		lifeDistance = 40;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (move == true) {
						Vector3 delta = target - transform.position;
						float distance = delta.magnitude;
						// Within 3 units the walker slows to 0.01; otherwise its speed is
						// re-rolled between 0.02 and 0.05 every step.
						if (distance < 3) {
								speedMove = 0.01f;
						} else {
								speedMove = Random.Range (0.02f, 0.05f);	
						}

						if (distance < targetDistance) {
								// Reaching within 2 units ends the walk. On the next step the else
								// branch walks straight ahead again with "switch" back at 1, so
								// OnTriggerStay can choose a new point.
								move = false;
								animator.SetInteger ("switch", 0);
						} else {
								transform.LookAt (target);
								controller.Move (transform.forward * speedMove);
								animator.SetInteger ("switch", 1);
						}
		 } else {
				controller.Move (transform.forward * speedMove);
				animator.SetInteger ("switch", 1);
	 }
		Vector3 delta1 = res_Man.transform.position - transform.position;
		float distance1 = delta1.magnitude;
		if (distance1 > lifeDistance) {
			res_Man.man[i]=0;
			Destroy(gameObject);
		}
}


	void OnTriggerStay(Collider other) {
		if (move == false) {
						if (other.name == "point_man") {		
								Vector3 delta = other.transform.position - transform.position;
								float distance = delta.magnitude;
								// The point must lie more than 3 units away, so the point just
								// reached is not picked again.
								if (distance > targetDistance + 1) {
										// The truncated roll gives 0 to 9, so each physics step of
										// overlap has about a one in ten chance.
										if ((int)Random.Range (0f, 10f) == 5) {		
										
												target = new Vector3 (other.transform.position.x, transform.position.y, other.transform.position.z);
												move = true;
										}
								}
						}
				} 
	}
}
