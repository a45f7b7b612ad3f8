/*
 * A scene singleton that toggles one assigned effect object; Instance finds an existing component
 * or creates an empty one.
 */
using UnityEngine;

//the dust at the runner's feet while he runs on the ground
public class RunAshEffect : MonoBehaviour {

	public GameObject ashEffect;

	private static RunAshEffect _instance;
	public static RunAshEffect Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(RunAshEffect)) as RunAshEffect;
			}
			if(_instance == null) {
				_instance = new GameObject("RunAshEffect").AddComponent<RunAshEffect>();
			}
			return _instance;
		}
	}

	void Awake(){
		// A later Awake replaces the cached instance.
		_instance = this;
	}

	public void ShowEffect(){
		// With no ashEffect assigned, both calls do nothing.
		if(ashEffect != null) ashEffect.SetActive(true);
	}

	public void HideEffect(){
		if(ashEffect != null) ashEffect.SetActive(false);
	}
}
