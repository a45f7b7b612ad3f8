/*
 * Moves the object at a set speed each physics step and eases it round to face a direction.
 */
using UnityEngine;

//自由移动马达:沿movementDirection以walkingSpeed移动,转向facingDirection(为零时转向movementDirection)
public class FreeMovementMoter : MonoBehaviour {
	
	[HideInInspector]
	public Vector3 movementDirection;
	[HideInInspector]
	public Vector3 facingDirection;
	public float walkingSpeed = 5f;
	
	void FixedUpdate () {
		// In FixedUpdate, Time.deltaTime is the fixed step, so walkingSpeed is in units per
		// second.
		transform.position += movementDirection * walkingSpeed * Time.deltaTime;
		Vector3 faceDir = facingDirection == Vector3.zero ? movementDirection : facingDirection;
		if (faceDir != Vector3.zero) {
			// Turns 30% of the remaining angle each step, so facing eases in rather than snapping.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(faceDir, transform.up), 0.3f);
		}
	}
}
