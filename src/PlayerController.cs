using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	public GameManager gm;
	public float playerRunSpeed;
	public float playerTurnSpeed;
	public float playerLife;
	private Animation animPlayer;
	private Rigidbody rbPlayer;
	private Transform trPlayer;

	private int playerAnimState;	//0- standing still, 1- run, 2- walk, 3- run bite

	// Use this for initialization
	void Awake () {
		animPlayer = GameObject.Find ("POLICEDOG").GetComponent<Animation>();
		// gm must be assigned before Awake runs. Body and transform come from gm.player, not from
		// this object.
		rbPlayer = gm.player.GetComponent<Rigidbody> ();
		trPlayer = gm.player.GetComponent<Transform> ();
	}
	 
	// Player movement
	void Movement () {
		// Turn rate is degrees per second at full input, with the sign of xinput giving the
		// direction.
		if(gm.xinput != 0) trPlayer.Rotate(0,Time.deltaTime * playerTurnSpeed * gm.xinput,0);
		// Only positive yinput moves the dog, so backward input is ignored. The factor 2 doubles
		// playerRunSpeed.
		if(gm.yinput > 0) trPlayer.Translate (Vector3.forward * 2 * gm.yinput * playerRunSpeed * Time.deltaTime);
	}
	
	//Player Animation	
	void AnimUpdate() {
		//No input (idle)//
		if(playerAnimState == 0) {
			animPlayer.CrossFade("idleNormal");
		//Forward input (run)//
		} else if (playerAnimState == 1) {
			animPlayer.CrossFade("run");
		//Twist input (walk)//
		}else if (playerAnimState == 2) {
			animPlayer.CrossFade("walk");
		//Bite anim//
		}else if (playerAnimState == 3) {
			animPlayer.CrossFade("runBite");
		}
		//Switch between anims//
		if(gm.xinput == 0 && gm.yinput == 0) playerAnimState = 0;
		else if (Mathf.Abs (gm.xinput) > 0.3f && gm.yinput < 0.5f) playerAnimState = 2;
		else playerAnimState = 1;
	}

	void Update () {
		if(!gm.pause) {
			Movement();
			AnimUpdate();
		}
	}
}
