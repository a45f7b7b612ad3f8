/*
 * Scene singleton holding the path segment the runner is on, set through SetPathController.
 */
using UnityEngine;

//角色当前所在路段(进入PathController的触发区时设置)
public class MoveController : MonoBehaviour {
	
	public static MoveController Instance;
	
	public PathController pathController;
	
	void Awake () {
		Instance = this;
	}
	
	public void SetPathController (PathController pc) {
		pathController = pc;
	}
}
