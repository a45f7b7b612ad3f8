/*
 * Scene singleton: Awake stores the latest instance in Instance.
 */
using UnityEngine;

//玩家输入;角色死亡时被关掉(enabled = false)
public class InputController : MonoBehaviour {
	
	public static InputController Instance;
	
	void Awake () {
		Instance = this;
	}
}
