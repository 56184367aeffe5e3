/*
 * Drives an AI traffic car that turns toward a target point each physics step and moves forward by
 * speedMove. Waypoints come from "point_car" triggers. A cop car instead targets the player
 * position held by res_Car when within 50 units or chasing, but only while by_auto_btn is active.
 * The car clears its slot res_Car.car[i] and destroys itself when it climbs above its starting
 * height, when it is beyond lifeDistance while not chasing, or when health falls below zero.
 */
using UnityEngine;

public class Ai_Car : MonoBehaviour {
	public Res_Car res_Car;
	public bool chase;
	public int i;
	public float speedMove = 0.1f;
	float lifeDistance = 40;
	public float speedRotation;
	public GameObject car;
	public Vector3 target;
	public Vector3 target2;
	int health;
	public bool cop;
	public AudioSource migalka_sound;
	public GameObject migalka_red;
	public GameObject migalka_blue;
	int migalka_t;
	int y;
	// Use this for initialization
	void Start () {
		y = 0;
		chase = false;
		health = 50;
		speedRotation = 0.1f;
		speedMove = 0.2f;
		lifeDistance = 120;
		transform.LookAt(target);
	}

	// Update is called once per frame
	void FixedUpdate () {
		// car serves as a rotation probe: it faces target, and the slerp blends this car's
		// rotation toward it by speedRotation each step, so 0.1 covers a tenth of the remaining
		// angle.
		car.transform.LookAt(target);
		transform.rotation = Quaternion.Slerp(transform.rotation, car.transform.rotation, speedRotation);
		transform.position += transform.forward * speedMove;
		migalka_t++;
	}
	void Update(){
		// y holds the whole-number starting height from the first Update. A car starting at 2 is
		// removed once its height truncates to 4, because 3 < 4, while at 3.5 it stays.
		if (y == 0){
			y = (int)transform.position.y;
		}if(y+1 < (int)transform.position.y){
			res_Car.car[i]=0;
			Destroy(gameObject);
		}

		// This distance to res_Car drives both the cop pursuit below and the despawn check.
		Vector3 delta = res_Car.transform.position - transform.position;
		float distance = delta.magnitude;
		if (cop == true) {
			if(res_Car.control.by_auto_btn.activeSelf == true){
				if (distance < 50 || chase == true) {
					target = new Vector3 (res_Car.transform.position.x, transform.position.y, res_Car.transform.position.z);
					if(migalka_sound.isPlaying == false){
						migalka_sound.Play();
					}
					// migalka_t counts physics steps, so the lights go red from step 3 and blue at
					// step 6, then repeat.
					if(migalka_t >= 3 && migalka_t < 6){
						migalka_red.SetActive(true);
						migalka_blue.SetActive(false);
					}else if(migalka_t >= 6){
						migalka_red.SetActive(false);
						migalka_blue.SetActive(true);
						migalka_t = 0;
					}
					// Speed grows with distance and is capped. At 10 units speedMove is 0.3, and
					// from about 16.7 units it is held at 0.5. Turning caps at 0.1 from 20 units,
					// so near the player both values shrink.
					speedMove = distance * 0.03f;
					if (speedMove > 0.5f){speedMove=0.5f;}
					speedRotation = distance * 0.005f;
					if (speedRotation > 0.1f){speedRotation = 0.1f;}
				}
			}else{
				// target2 keeps the last waypoint, so the cop returns to its route at default
				// speeds.
				target = target2;
				if(migalka_sound.isPlaying == true){
					migalka_sound.Stop();
				}
				if(migalka_red.activeSelf == true){
					migalka_red.SetActive(false);
				}
				if(migalka_blue.activeSelf == true){
					migalka_blue.SetActive(false);
				}
				speedRotation = 0.1f;
				speedMove = 0.2f;
			}
		}
		if (chase == false){
		// lifeDistance is 120 from Start; cops also lower res_Car's cop count before freeing the
		// slot.
		if (distance > lifeDistance) {
			if(cop == true){
				res_Car.cop--;
			}
			res_Car.car[i]=0;
			Destroy(gameObject);
			}
		}

		if (health < 0) {
			// health starts at 50 and loses one per "collider" trigger entry, so the 51st hit
			// explodes the car.
			GameObject Explode = Instantiate(Resources.Load("Explosion", typeof(GameObject))) as GameObject;
			Explode.transform.position = transform.position;
			if (chase == false){
			res_Car.car[i]=0;
			}
			Destroy (gameObject);
		}
	}
	void OnTriggerStay(Collider other) {
		
		if (other.name == "point_car") {
			Point_car point_car = other.GetComponent<Point_car>();
			// The current height is kept so the car does not pitch toward the waypoint; target2
			// mirrors the waypoint for cops.
			target = new Vector3(point_car.next.transform.position.x, transform.position.y, point_car.next.transform.position.z);
			target2 = target;
		}

	}
	void OnTriggerEnter(Collider other) {
		
		if (other.name == "collider") {
			health--;
		}
	}
}
