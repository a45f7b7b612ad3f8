/*
 * Keeps exactly one spawned NPC model under modelParent. SetModel destroys the previous model,
 * asks CModelManager for the new one by id, and records its starting rotation and scale.
 */
using UnityEngine;

public class NpcModifier : MonoBehaviour {
	public Transform modelParent;

	private Transform curModel;
	private Quaternion initialRotation;
	private Vector3 initialScale;

	private static NpcModifier _instance;
	/// <summary>
	/// Falls back to searching the scene if the instance is read before this component's Awake has
	/// run.
	/// </summary>
	public static NpcModifier Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(NpcModifier)) as NpcModifier;
			}
			return _instance;
		}
	}


	public Transform CurModel {
		get {
			return curModel;
		}
	}

	void Awake(){
		_instance = this;
	}
	
	public void SetModel(string strModelId){
		if(curModel != null){
			// Deactivating first hides the old model right away, since destruction takes effect
			// later.
			curModel.gameObject.SetActive(false);
			DestroyObject(curModel.gameObject);
		}
		curModel = CModelManager.instance.GetModel(strModelId, modelParent.gameObject).transform;
		initialRotation = curModel.rotation;
		initialScale = curModel.localScale;
	}

}
