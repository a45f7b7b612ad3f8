using UnityEngine;

public class CPlayerState : MonoBehaviour {
	
	public enum ENUMPLAYERSTATE
	{
		IDLE					= 0,
		BEGIN					= 1,
		RUNNING					= 2,
		DIE						= 3,
		FALLING					= 4,
		HIDE					= 5,
		VICTORY					= 6,
		GUIDE					= 7,
	}
	
	public ENUMPLAYERSTATE m_StateEnum = ENUMPLAYERSTATE.IDLE;
	public CPlayer m_Player;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public virtual void stateEnter(){
		print (GetType ().Name);
	}
	
	public virtual void stateExit(){
		
	}
}
