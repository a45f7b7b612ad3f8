/*
 * Turns this object's direct children, in hierarchy order, into a path's waypoint list. Awake
 * fills the list for GetPath; in the editor, OnDrawGizmos rebuilds it and draws it with iTween.
 */
using UnityEngine;
 
[AddComponentMenu("Runner/Path/PathManager")]
public class PathManager : MonoBehaviour {
	public PathName pathName;
	
	private Transform[] pathPoints;

	void OnDrawGizmos(){
		// Drawing needs at least two points, so paths with zero or one child are skipped.
		if(transform.GetChildCount()<=1) return;
	    	pathPoints = new Transform[transform.GetChildCount()];
    		int i=0;
			foreach(Transform child in transform){
				pathPoints[i] = child;
				i++;
			}
			iTween.DrawPath(pathPoints,Color.blue);
	}
	
	// Use this for initialization
	void Awake () {
    		// Reordering the children in the hierarchy reorders the waypoints.
    		pathPoints = new Transform[transform.GetChildCount()];
    		int i=0;
		foreach (Transform child in transform){
			pathPoints[i] = child;
			i++;
		}
	}
 
	public Transform[] GetPath() {
	    return pathPoints;
    }
}
