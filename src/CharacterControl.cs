/*
 * Scene singleton that keeps the runner's move and jump states and a position saved at every
 * physics step, which ReturnToPoint restores.
 */
using UnityEngine;

//角色的移动/跳跃状态;撞到左右墙时回到上一个点(上一个物理帧前的位置)
public class CharacterControl : MonoBehaviour {
	
	public static CharacterControl Instance;
	
	public PlayerState moveState = PlayerState.normal;
	public PlayerState jumpState = PlayerState.normal;
	
	private Vector3 lastPoint;
	
	void Awake () {
		Instance = this;
		lastPoint = transform.position;
	}
	
	void FixedUpdate () {
		// Saved each physics step, so ReturnToPoint only undoes movement made since the latest
		// one.
		lastPoint = transform.position;
	}
	
	public void ReturnToPoint () {
		transform.position = lastPoint;
	}
	
	public void SetMoveState (PlayerState state) {
		moveState = state;
	}
	
	public void SetJumpState (PlayerState state) {
		jumpState = state;
	}
}
