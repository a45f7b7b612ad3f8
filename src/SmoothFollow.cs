using UnityEngine;

/// <summary>
/// Follow camera run in Update. It only retargets its height when the check below exceeds
/// smoothHeight.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float smoothHeight=2.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Early out if we don't have a target
		if (!target)
			return;
		
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = transform.position.y;
		// With the defaults, a target at y 0 and the camera at y 5 give |0 - 5 - 5| = 10, which
		// exceeds 2, so the wanted height becomes 5.
		if(Mathf.Abs(target.position.y-transform.position.y-height)	> smoothHeight)		//track follow
			wantedHeight = target.position.y + height;
		else
			wantedHeight=transform.position.y;	
		
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// The camera is placed distance units behind the target's damped yaw. The next line keeps
		// that x and z and applies the damped height.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		 transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
	}
}
