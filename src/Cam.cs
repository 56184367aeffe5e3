/*
 * Positions a camera relative to target. With Switch off, FixedUpdate turns it a tenth of the way
 * toward the target's rotation each step, and Update pins its position to the target. With Switch
 * on, Update smooth-damps yaw and pitch toward the target's angles. It then places the camera up
 * to distance (8 from Start) behind it, moving closer when geometry in lineOfSightMask is in the
 * way.
 */
using UnityEngine;

public class Cam : MonoBehaviour {
	public Transform target;
	public float smooth = 0.3f;
	private float yVelocity;
	private float xVelocity;
	public float distance = 5;
	public float haight = 5;
	
	public bool Switch = false;
	
	public LayerMask lineOfSightMask = 0;
	// Use this for initialization
	void Start () {
		smooth = 0.3f;
		distance = 8f;
		haight = 0f;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (Switch == false) {
			transform.rotation = Quaternion.Lerp (transform.rotation, target.rotation, 0.1f);
		}
		}
		void Update(){
		if (Switch == true) {
				float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
				float xAngle = Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x, ref xVelocity, smooth);
				
				Vector3 position = target.position;
				position += Quaternion.Euler (xAngle, yAngle, 0) * new Vector3 (0, 0, -distance);
				
				transform.eulerAngles = new Vector3 (xAngle, yAngle, 0);
				
				// Points backward from the camera's new rotation, the direction it must sit from
				// the target.
				Vector3 lookdirection = transform.rotation * -Vector3.forward;

				float currentDistance = AdjustLineOfSight (target.position + new Vector3 (0, haight, 0), lookdirection);
				transform.position = target.position + new Vector3 (0, haight, 0) + lookdirection * currentDistance;
		} else{
			transform.position = target.position;
		}
	}
	
	/// <summary>
	/// Returns the distance to the first hit within distance, or distance itself when nothing is
	/// hit. A wall 3 units back puts the camera 3 units from the target.
	/// </summary>
	float AdjustLineOfSight(Vector3 target, Vector3 direction){
		RaycastHit hit;
		if(Physics.Raycast(target,direction, out hit,distance, lineOfSightMask.value)){
			return hit.distance;
		}else{
			return distance;
		}
	}
}
