using UnityEngine;

public class Ai_moto : MonoBehaviour {
	public Res_Moto res_moto;
	public int i;
	public float speedMove = 0.1f;
	public float speedRotation = 0.1f;

	public GameObject car;
	public Vector3 target;
	public int[] dir;
	int dir_step;
	int dir1;
	int failed;

	public Transform player;
	public LayerMask lineOfSightMask = 0;
	public Control control;
	// Use this for initialization
	void Start () {
		speedRotation = 0.1f;
		speedMove = 0.2f;
		transform.LookAt(target);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 delta = player.position - transform.position;
		float distance = delta.magnitude;
		// Within 5 units of the player the game pauses and this object is removed. The busted menu
		// only appears while res_moto.enemy is above 0.
		if(distance < 5){
			res_moto.my_enemy = 0;
			control.Pause = true;
			Time.timeScale = 0;
			if(res_moto.enemy > 0){
				control.busted_menu.SetActive (true);
			}
			Destroy(gameObject);
		}

	}
	void FixedUpdate () {
		car.transform.LookAt(target);
		transform.rotation = Quaternion.Slerp(transform.rotation, car.transform.rotation, speedRotation);
		transform.position += transform.forward * speedMove;
	}
	void OnTriggerEnter(Collider other) {
		if (other.name == "point") {
			failed = 0;
			target = FindPath(other.transform.position);
		}
	}
	/// <summary>
	/// Picks a random direction from 0 to 3, skipping ones listed in dir (3 wraps to 0). It casts
	/// up to 200 units for a "point" and retries if none is found, until all four directions have
	/// failed (failed, a bit each, is 15) and the point itself is kept. dir needs at least 4
	/// entries because dir_step reaches 3.
	/// </summary>
	Vector3 FindPath(Vector3 target){
		dir1 = Random.Range (0, 4);
		for (int i = 0; i < dir.Length; i++) {
						if(dir[i] == dir1){
								dir1 = dir1 + 1;
								if(dir1 > 3){ dir1 = 0; }

						}
				} 
		Vector3 lookdirection;
		// 3 is forward, 2 back, 1 left, 0 right.
		if (dir1 == 3) {
			lookdirection = Vector3.forward;
		} else if (dir1 == 2) {
			lookdirection = Vector3.back;
		}else if (dir1 == 1) {
			lookdirection = Vector3.left;
		}else {
			lookdirection = Vector3.right;
		}
		failed |= 1 << dir1;

		RaycastHit hit;
		if(Physics.Raycast( target, lookdirection, out hit, 200, lineOfSightMask.value)){ 
			if(hit.collider.name == "point"){
				return hit.collider.transform.position;
			}
		}
		dir[dir_step]=dir1;
		if (dir_step < 3) {
				dir_step++;
		} else {
			if (dir_step > 0) {
				dir_step --;
			}
				
		}
		if (failed == 15) { return target; }
		return FindPath(target);
	}
}
