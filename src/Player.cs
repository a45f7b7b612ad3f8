using UnityEngine;

public class Player : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision other){
		// Any collision stops the rigidbody before the tag checks.
		rigidbody.velocity=Vector3.zero;
		
		// left & right collider //return to last point
		if(other.gameObject.tag == "Collider_Left" || other.gameObject.tag == "Collider_Right") {
			// Shakes the main camera by 0.1 on each axis for 0.3 seconds.
			iTween.ShakePosition(Camera.main.gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.3f);
			CharacterControl.Instance.ReturnToPoint();
		}
		
		// front collider //player dead
		if(other.gameObject.tag == "Collider_Front") {
			iTween.ShakePosition(Camera.main.gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.3f);
			
			rigidbody.velocity=Vector3.zero;
			// After a front hit, input is switched off and the move state is set to dead. The jump
			// state returns to normal.
			InputController.Instance.enabled = false;
			CharacterControl.Instance.SetMoveState(PlayerState.dead);
			CharacterControl.Instance.SetJumpState(PlayerState.normal);
		}
	}
}
