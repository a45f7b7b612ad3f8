using UnityEngine;

/// <summary>
/// Keeps the camera distance behind the target with damped yaw and height. Instance is null until
/// Awake runs.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFllow : MonoBehaviour {


	public float distance = 4.7f;
	public float height = 2.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public bool m_FllowY = true;
	public float updateDelay = 1.0f;
	public float lastUpdate = 0f;
	
	void Awake()
	{
		_instance = this;
		thisTransform=transform;
	}

	private static SmoothFllow _instance;
	public static SmoothFllow Instance
	{
		get
		{ return _instance; }
	}

	public void SetFllowY(bool fllowY)
	{
		m_FllowY = fllowY;
	}
	
	public Transform target;
	public bool  m_LookAtTarget;

	private Transform thisTransform;


	public void SetLookAt(bool blLookAt)
	{
		m_LookAtTarget = blLookAt;
	}

	public void Shake()
	{
		Vector3 diff = Vector3.zero;
		float amplitude = 100;
		StartCoroutine(pTween.To(0.3f, delegate (float t){
			diff += Random.insideUnitSphere;
			// Random unit-sphere steps accumulate, scaled by (1 - t) * 100 * deltaTime. The offset
			// shrinks to 0 as t reaches 1.
			shake = (1f - t) * diff * amplitude * Time.deltaTime;
		}));
	}

	Vector3 shake;

	void  FixedUpdate () {
				
		// Early out if we don't have a target
		if (!target)
			return;
		
		var wantedRotationAngle = target.eulerAngles.y;
		// While jumping, the wanted height stays the current height, so the camera ignores the
		// jump arc.
		var wantedHeight = thisTransform.position.y;
		if(!CPlayer.Instance.IsJumping)
			wantedHeight = target.position.y + height;
		
		var currentRotationAngle = thisTransform.eulerAngles.y;
		var currentHeight = thisTransform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		var pos = target.position;
		pos -= currentRotation * Vector3.forward * distance;
		// Shake is added before the height is replaced, so its y part is dropped.
		pos += shake;
		pos = new Vector3(pos.x,currentHeight,pos.z);
		thisTransform.position = pos;
		
		// Always look at the target
		if(m_LookAtTarget)
			thisTransform.LookAt (target);
	}

	public void Shack()
	{
		// Shakes this camera object through iTween, separately from the offset used by Shake.
		iTween.ShakePosition(this.gameObject,new Vector3(0.1f,0.1f,0.1f),0.3f);
	}
}
