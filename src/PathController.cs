/*
 * Trigger zone that hands itself to MoveController when an object tagged Player enters, so the
 * mover can then fetch waypoint lists from this zone's paths by name.
 */
using UnityEngine;

[AddComponentMenu("Runner/Path/PathController")]
public class PathController : MonoBehaviour {
	
	public PathManager[] paths;

	void Start () {
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Returns the points of the first path whose name matches, or null when none do.
	/// </summary>
	public Transform[] GetPathByName(PathName pName)
	{
		for( int i=0; i<paths.Length; i++ )
		{
			if( paths[i].pathName==pName )
			{
				return paths[i].GetPath();
			}	
		}
        return null;
    }

	void SetPathControllerOnCharacter()
	{
		MoveController.Instance.SetPathController(this);	
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag=="Player")
		{
			SetPathControllerOnCharacter();
		}
	}
}
