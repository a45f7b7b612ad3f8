/*
 * Guide gesture window driven by trigger colliders. ShowGesture maps a novice trigger's gesture ID
 * to a gesture panel and an expected input, puts the player into the GUIDE state, and either lets
 * the player move freely or stops movement until that input arrives. OnPlayerResumeMove,
 * subscribed in Start, accepts a matching input, passes it to the player state, locks further
 * guidance and closes the window. m_ToDo carries the expected gesture between the two methods.
 */
using UnityEngine;

public class CGuideWindow : CWindow
{
	public	CGuideGesture[]		m_Gestures;
	public	UISprite			m_WindowBg;

	private	string		m_CurtGestureID;
	private	bool		m_Actived;
	/// <summary>
	/// Gesture the player is expected to perform; LOCK means no further input is accepted.
	/// </summary>
	private ENUMGestureID m_ToDo;

	private bool	mp_Actived
	{
		get{ return m_Actived;}
		set{ m_Actived = value;}
	}

	#region override
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive )
	{
		if (!base.OnCreateWindow(theEunmWindowID, gObjSender,callBackAfterActive))
		{
			return false;
		}
		fillText();

		return true;
	}
	public override bool OnDisableWindow( ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive )
	{
		if( !base.OnDisableWindow(theEunmWindowID, gObjSender,callBackAfterActive ))
		{
			return false;
		}

		return false;
	}
	#endregion override

	void Start()
	{
		CPlayer.Instance.OnResumeMove += OnPlayerResumeMove;
	}

	void OnPlayerResumeMove(InputMove theInput)
	{
		//判定是否是该玩家从输入状态转入非输入状态.
		bool _goon = false;
		// FREE accepts any input. Otherwise, only the matching direction is accepted, and all
		// three UP variants accept an up input.
		if (m_ToDo == ENUMGestureID.FREE)
		{
			_goon = true;
		}
		else
		{
		switch(theInput)
		{
			case InputMove.left:
				if(m_ToDo == ENUMGestureID.LEFT ) {_goon = true;}
			break;
			case InputMove.right:
				if(m_ToDo == ENUMGestureID.RIGHT ){_goon = true;}
			break;
			case InputMove.up:
				if(m_ToDo == ENUMGestureID.UP || m_ToDo == ENUMGestureID.UP1OF2 || m_ToDo == ENUMGestureID.UP2OF2) { _goon = true;}
			break;
			case InputMove.down:
				if(m_ToDo == ENUMGestureID.DOWN ){_goon = true;}
			break;
			case InputMove.doubleClick:
				if(m_ToDo == ENUMGestureID.DBCLICK ){_goon = true;}
			break;
			case InputMove.jump:
			break;
			case InputMove.click:
			break;
			case InputMove.all:
			break;
			case InputMove.mouseWheel:
			break;
			case InputMove.none:
			break;
			default:
			break; 
		}
		}

		// Unmatched input is ignored and the guide stays open. After LOCK is set below, no case
		// matches, so later inputs are ignored as well.
		if( !_goon ) return;
		
		//避免多次设定状态
		CPlayer.Instance.state.HandleMove( theInput );

		//说明，无论用户输入任何有意义的操作，都算完成该步引导。
		m_ToDo  = ENUMGestureID.LOCK;

		//自我关闭
		if(m_Actived)
		{
			// m_Actived guards the close, so DisableWindow runs once per shown gesture.
			mp_Actived = false;

			DisableWindow();
		}
	}

	void DisableGestureUI()
	{
		for(int i = 0; i< m_Gestures.Length; i ++)
		{
			m_Gestures[i].gameObject.SetActive(false);
		}
	}

	public void evt(string id)
	{
		System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static;
		// Looks up a public static field on Evts by name; for example, id "3" looks for
		// Event_Guide_3. If no such field exists, nothing is sent.
		System.Reflection.FieldInfo info = typeof(Evts).GetField("Event_Guide_" + id, flags);
		if (info != null) {
			Analysisor.sendEvt(info.GetValue(null).ToString());
		}
	}

	/// <summary>
	/// 显示引导窗口里的具体手势
	/// </summary>
	/// <param name="theVo"></param>
    public void ShowGesture(Vo_NoviceTrigger theVo)
    {
		evt(theVo.id);

        int _index = -1;
        InputMove _input = InputMove.none;
        // The switch maps each gesture ID to a panel index and an input. LOCK and any ID not
        // listed keep index -1 and close the window, and index 7 requires at least eight gesture
        // panels.
        switch ((ENUMGestureID)theVo.inputMove)
        {
            case ENUMGestureID.LOCK:
                _index = -1;
                _input = InputMove.none;
                break;
			case ENUMGestureID.FREE:
				_index = 0;
				_input = InputMove.all;
				break;
			case ENUMGestureID.LEFT:
				_index = 1;
				_input = InputMove.left;
				break;
			case ENUMGestureID.RIGHT:
				_index = 2;
				_input = InputMove.right;
				break;
			case ENUMGestureID.DOWN:
				_index = 3;
				_input = InputMove.down;
				break;
			case ENUMGestureID.UP:
				_index = 4;
				_input = InputMove.up;
				break;
			case ENUMGestureID.UP1OF2:
				_index = 5;
				_input = InputMove.up;
				break;
			case ENUMGestureID.DBCLICK:
                _index = 6;
                _input = InputMove.doubleClick;
                break;
            case ENUMGestureID.UP2OF2:
                _index = 7;
                _input = InputMove.up;
                break;
        }

        //锁定状态不显示任何手势.下一场游戏.
        if (_index < 0)
        {
            DisableWindow();
            return;
        }

		mp_Actived = true;

        //必须先设置玩家状态
        if (CPlayer.Instance.stateEnum != CPlayerState.ENUMPLAYERSTATE.GUIDE)
        {
            CPlayer.Instance.SetState(CPlayerState.ENUMPLAYERSTATE.GUIDE);
        }

		m_Gestures[_index].SetText(theVo.des);

		// Exactly one panel is made active, and each SetActive call restarts that panel's tweens.
		for (int i = 0; i < m_Gestures.Length; i++)
		{
			m_Gestures[i].SetActive( i == _index );
		}

        //只有free.的时候才允许玩家滑动屏幕.
		if(_input == InputMove.all)
		{
			CPlayer.Instance.state.WaitForInput(_input);
			m_WindowBg.gameObject.SetActive(false); //隐藏灰色背景
		}
		else
		{
			//状态必须为::GUIDE ..才能使用CPlayer.Instance.state.StopMove(_input);
			CPlayer.Instance.state.StopMove(_input);
			m_WindowBg.gameObject.SetActive(true); //显示灰色背景
		}

		// Set last, so OnPlayerResumeMove only checks against the gesture that is actually shown.
		m_ToDo = (ENUMGestureID)theVo.inputMove;
    }

    private void DisableWindow()
    {
        CWindowManager.DisableWindow(m_WindowID, gameObject);
    }
}
