/*
 * Menu shown before a game starts. Each button first closes every open window, then opens the
 * destination for its value: the daily challenge window, the store or the role selection window.
 */
using UnityEngine;

public class CBeforeStartWindow : CWindow
{
	public CUIButton[] m_Btns;
	
	
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return false;
		}
		
		
		return true;
	}
	
	public override bool OnDisableWindow (ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return false;
		}
		
		return true;
	}
	
	protected override void OnBtnsClick(GameObject go)
	{
		CUIButton btn = go.GetComponent<CUIButton>();
		// Runs before the switch, so a button value with no case leaves no window open at all.
		CWindowManager.DisableAllWindow(gameObject);
		switch(btn.m_BtnValue)
		{
		case ENUMBTNVALUE.BTN_3:	//活动挑战
			EverydayWindow daily = CWindowManager.EnableWindow(ENUMWINDOWID.Win_Everyday, gameObject) as EverydayWindow;
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopLeft, gameObject);
			// show4Daliy is called only after the top-left window has also been enabled.
			daily.show4Daliy();
			break;
		case ENUMBTNVALUE.BTN_2:
			CStoreMainWindow window = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, gameObject);
			// The store is opened with BTN_1 and a null second argument.
			window.open(ENUMBTNVALUE.BTN_1, null);
            break;
        case ENUMBTNVALUE.BTN_1:
            CRoleBottomWindow select_role = (CRoleBottomWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_RoleBottomWindow, gameObject);
            // The role window starts at index 0 each time it is opened from here.
            select_role.mp_CurtWindowIndex = 0;
            break;
		}
	}
	
	void Start ()
	{
		ListenBtnsClick(m_Btns);
	}
}
