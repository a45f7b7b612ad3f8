using UnityEngine;

//the straight road of parallel tracks (lanes) the runner runs along +z; track 0 is the left one
public class Track : MonoBehaviour {

	public int numberOfTracks = 3;
	public float trackSpacing = 3.0f;

	private static Track _instance;
	public static Track Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(Track)) as Track;
			}
			if(_instance == null) {
				_instance = new GameObject("Track").AddComponent<Track>();
			}
			return _instance;
		}
	}

	void Awake(){
		_instance = this;
	}

	public float GetTrackX(int trackIndex){
		return transform.position.x + (trackIndex - (numberOfTracks - 1) * 0.5f) * trackSpacing;
	}

	//the point of the road at x across and z along it, in the ground plane (CPlayer keeps its own height)
	public Vector3 GetPosition(float x, float z){
		return new Vector3(x, 0f, z);
	}
}
