/*
 * Relays Unity trigger enter and exit callbacks on this collider to assignable delegates; an
 * unassigned delegate is simply skipped.
 */
using UnityEngine;

public class OnTriggerObject : MonoBehaviour {
	
	public OnEnterDelegate OnEnter;
	public OnExitDelegate OnExit;

	public void OnTriggerEnter(Collider collider){
		if(OnEnter != null){
			OnEnter(collider);
		}
	}

	public void OnTriggerExit(Collider collider){
		if(OnExit != null){
			OnExit(collider);
		}
	}

	public delegate void OnEnterDelegate(Collider collider);
	public delegate void OnExitDelegate(Collider collider);

}
