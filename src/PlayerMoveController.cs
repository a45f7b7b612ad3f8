/*
 * Drives a FreeMovementMoter forward along the character's own forward axis each physics step.
 * Raycasts from a RayPoint child steer it: a wall found to the right sets the facing direction
 * along that wall, and walls on both sides nudge the character toward the wider side. The movement
 * plane is kept level with the character for screen-to-world picking.
 */
using UnityEngine;

[RequireComponent (typeof (FreeMovementMoter))]
public class PlayerMoveController : MonoBehaviour {
	
	public float speed = 5f;
	
	public FreeMovementMoter freeMover;
	public Collider selfCollider;
	
	Transform character;
	Plane playerMovementPlane;
	private Vector3 rightDir;
	private Transform rayPoint;

	private bool canTurnRight = false;
	
	void Awake () {
		freeMover.movementDirection = Vector2.zero;
		freeMover.facingDirection = Vector2.zero;
		if( !character ) {
			character = transform;
		}
		
		playerMovementPlane = new Plane(character.up, character.position);
		
		// The ray origin falls back to the character's own transform when no RayPoint child
		// exists.
		rayPoint = transform.FindChild("RayPoint");
		if(rayPoint == null){
			rayPoint = transform;
		}
	}
	
	void Start () {
		freeMover.walkingSpeed = speed;	
	}
	
	void FixedUpdate() {
		freeMover.movementDirection = character.TransformDirection(Vector3.forward);
		// Normalizes only vectors longer than unit length; shorter ones are left as they are.
		if(freeMover.movementDirection.sqrMagnitude>1) {
			freeMover.movementDirection.Normalize();
		}
		
		playerMovementPlane.normal = character.up;
		// Moves the plane to the character's current height so screen-point picking lands level
		// with it.
		playerMovementPlane.distance = -character.position.y;

		ReviseDirction();
		RevisePosition();
	}
	
	public static Vector3 PlaneRayIntersection(Plane plane, Ray ray) {
		float dist = 0.0f;
		plane.Raycast(ray, out dist);
		return ray.GetPoint(dist);
	}
	
	/// <summary>
	/// Casts the camera ray through a screen point and returns where it meets the plane.
	/// </summary>
	public static Vector3 ScreenPointToWorldPointOnPlane(Vector3 screenPoint, Plane plane, Camera camera) {
		Ray ray = camera.ScreenPointToRay(screenPoint);
		return PlaneRayIntersection(plane, ray);
	}

	void ReviseDirction(){
		RaycastHit hit;
		// Only a wall within 5 units on the right changes the facing; otherwise the last facing is
		// kept.
		if ((Physics.Raycast(rayPoint.position, character.right, out hit, 5.0f))) {
			Quaternion roteYAxis= Quaternion.Euler(new Vector3(0,90,0));
			// Turning the wall's normal 90 degrees about Y gives a direction that runs along the
			// wall.
			Vector3 hitNormal=roteYAxis * hit.normal;
			freeMover.facingDirection=hitNormal;
			Logcat.DrawRay(rayPoint.position, hitNormal * 2, Color.red);
		}
	}

	void RevisePosition(){
		RaycastHit rightHit;
		RaycastHit leftHit;
		// Both sides must hit within 20 units; the character then drifts 1 unit per second toward
		// the farther wall, so right 3 and left 1 moves it right, and equal distances leave it in
		// place.
		if ((Physics.Raycast(rayPoint.position, character.right, out rightHit, 20.0f)) && (Physics.Raycast(rayPoint.position, -character.right, out leftHit, 20.0f))) {
			if(rightHit.distance > leftHit.distance){
				character.Translate(Vector3.right*Time.deltaTime);
			} else if(rightHit.distance < leftHit.distance){
				character.Translate(-Vector3.right*Time.deltaTime);
			}
		}
	}
}
