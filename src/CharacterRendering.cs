using UnityEngine;

//the runner's look (model rendering) as one scene singleton
public class CharacterRendering : MonoBehaviour {

	private static CharacterRendering _instance;
	public static CharacterRendering Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(CharacterRendering)) as CharacterRendering;
			}
			return _instance;
		}
	}

	void Awake(){
		_instance = this;
	}
}
