/*
 * Places the camera every LateUpdate from the runner's position, blending frontOffset toward
 * followOffset by shotCut. OnRunStart drives shotCut through pTween.To over shotCutDuration, then
 * allows player input and raises OnCompleteShotCut. Dash pull-back and crash shake are layered on
 * top, and StopFollow freezes the base position until a revive or ResetShotCut.
 */
using UnityEngine;
using System.Collections;

//the camera of the run: before the run it looks at the runner from the front, on run start it swings
//behind him (the shot cut; the player may move once it is complete) and follows him
public class CameraController : MonoBehaviour {

	public delegate void OnCompleteShotCutDelegate();
	public event OnCompleteShotCutDelegate OnCompleteShotCut;

	public Camera currentCamera;
	public Vector3 followOffset = new Vector3(0f, 4f, -7f);
	public Vector3 frontOffset = new Vector3(0f, 2f, 6f);
	public float shotCutDuration = 1.5f;
	public float moveBackDistance = 3f;

	private bool canMovePlayer = false;
	private bool following = true;
	private float shotCut = 0f;
	private float moveBack = 0f;
	private Vector3 shake = Vector3.zero;
	private Vector3 basePos;

	private static CameraController _instance;
	public static CameraController Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(CameraController)) as CameraController;
			}
			if(_instance == null) {
				// With no instance in the scene, one is added to the main camera, or to a new
				// object named Main Camera.
				GameObject go = (Camera.main != null) ? Camera.main.gameObject : new GameObject("Main Camera");
				_instance = go.AddComponent<CameraController>();
			}
			return _instance;
		}
	}

	public bool CanMovePlayer {
		get { return canMovePlayer; }
	}

	void Awake(){
		_instance = this;
		if(currentCamera == null) currentCamera = GetComponent<Camera>();
		if(currentCamera == null) currentCamera = gameObject.AddComponent<Camera>();
		// Seeds the base position, so a camera that is not following stays where it was placed.
		basePos = transform.position;
	}

	void Start(){
		CPlayer.Instance.OnRunStart += OnRunStart;
		Revive.Instance.OnRevive += OnRevive;
	}

	void OnDestroy(){
		if(CPlayer.Instance != null) CPlayer.Instance.OnRunStart -= OnRunStart;
		if(Revive.Instance != null) Revive.Instance.OnRevive -= OnRevive;
	}

	void LateUpdate(){
		if(following && CPlayer.Instance != null){
			Vector3 target = CPlayer.Instance.transform.position;
			// Example: shotCut 0.5 with no pull-back gives the offset (0, 3, -0.5); a pull-back of
			// 3 moves the follow end to z = -10.
			basePos = target + Vector3.Lerp(frontOffset, followOffset + Vector3.back * moveBack, shotCut);
			transform.position = basePos;
			transform.LookAt(target + Vector3.up);
		}
		// Shake is added every frame, also around a frozen base position.
		transform.position = basePos + shake;
	}

	void OnRunStart(){
		// Cancels any unfinished shot cut or shake before restarting.
		StopAllCoroutines();
		StartCoroutine(ShotCut());
	}

	IEnumerator ShotCut(){
		yield return StartCoroutine(pTween.To(shotCutDuration, delegate(float t){
			shotCut = t;
		}));
		canMovePlayer = true;
		if(OnCompleteShotCut != null) OnCompleteShotCut();
	}

	void OnRevive(){
		following = true;
	}

	public void ResetShotCut(){
		StopAllCoroutines();
		// Player input stays blocked until the next shot cut completes.
		canMovePlayer = false;
		following = true;
		shotCut = 0f;
		moveBack = 0f;
		shake = Vector3.zero;
	}

	public void StopFollow(){
		following = false;
	}

	public void WipeOutShake(){
		StartCoroutine(pTween.To(0.3f, delegate(float t){
			shake = (1f - t) * 0.3f * Random.insideUnitSphere;
		}));
	}

	//dash: the camera falls back a little, and comes back after it
	public void StartMoveBack(){
		moveBack = moveBackDistance;
	}

	public void EndMoveBack(){
		moveBack = 0f;
	}
}
