/*
 * Simple info window whose BTN_1 pops the window stack and starts play in BeforeStart when no
 * window is left underneath. BTN_2 and BTN_3 are matched but do nothing.
 */
using UnityEngine;

public class MissionInfoWindow : CWindow {

	public CUIButton[] m_Btns;

	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		return base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive);
	}
	public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		return base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive);
	}

	void Start()
	{
		ListenBtnsClick(m_Btns);

	}
	

	protected override void OnBtnsClick(GameObject go)
	{
		// The base handler runs before the local switch.
		base.OnBtnsClick(go);
		CUIButton cBtn = go.GetComponent<CUIButton>();

		switch(cBtn.m_BtnValue)
		{
		case ENUMBTNVALUE.BTN_1:
			{
				CWindow popedWindow = CWindowManager.PopWindow();
				if( null == popedWindow )
				{
					CGame.instance.ChangeGameState( EnumGameState.BeforeStart, gameObject) ;
				}
			}
			break;
		case ENUMBTNVALUE.BTN_2:
			break;
		case ENUMBTNVALUE.BTN_3:
			break;
		}
	}

}
