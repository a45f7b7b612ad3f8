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

	//a swipe (or double tap) of the player
	public virtual void HandleMove( InputMove theInput ){
	}

	//guide: keep running, wait for theInput
	public virtual void WaitForInput( InputMove theInput ){
	}

	//guide: stop, wait for theInput
	public virtual void StopMove( InputMove theInput ){
	}

	public virtual void HandleRevive(){
	}

	//touch/mouse button 0: a move of SWIPE_DISTANCE pixels is a swipe, two taps within 0.3s a double click
	const float SWIPE_DISTANCE = 40f;
	static Vector3 s_TouchStart;
	static bool s_Swiped;
	static float s_LastTap = -1f;

	/// <summary>
	/// Gesture state is static, so every state component reads the same press. After a swipe fires,
	/// the rest of that press returns none until the button goes down again.
	/// </summary>
	protected InputMove ReadInput(){
		if( Input.GetMouseButtonDown(0) ){
			s_TouchStart = Input.mousePosition;
			s_Swiped = false;
			return InputMove.none;
		}
		if( s_Swiped || !(Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)) )
			return InputMove.none;
		Vector3 d = Input.mousePosition - s_TouchStart;
		// The larger axis decides the direction. For example, d = (30, -45) reaches 40 on y, and
		// because |x| < |y| it reads as down.
		if( Mathf.Max( Mathf.Abs(d.x), Mathf.Abs(d.y) ) >= SWIPE_DISTANCE ){
			s_Swiped = true;
			if( Mathf.Abs(d.x) > Mathf.Abs(d.y) )
				return d.x > 0 ? InputMove.right : InputMove.left;
			return d.y > 0 ? InputMove.up : InputMove.down;
		}
		if( !Input.GetMouseButtonUp(0) )
			return InputMove.none;
		bool dbl = Time.time - s_LastTap < 0.3f;
		// After a double click the last tap resets to -1, so a third quick tap counts as a plain
		// click and does not chain another double.
		s_LastTap = dbl ? -1f : Time.time;
		return dbl ? InputMove.doubleClick : InputMove.click;
	}
}
