/*
 * Gender-choice entry window: on creation it fills its text and hides the loading window. A start
 * button click saves the gender together with the social player name, reports it to analytics, and
 * switches the game to PlayStart.
 */
using UnityEngine;

public class CGuideEntry : CWindow
{
	public	CUIButton[]	m_StartBtns;

	#region override
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive )
	{
		if (!base.OnCreateWindow(theEunmWindowID, gObjSender,callBackAfterActive))
		{
			return false;
		}
		fillText();

		CLoadingWindow.hideLoadingWindow();
		return true;
	}
	public override bool OnDisableWindow( ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive )
	{
		if( !base.OnDisableWindow(theEunmWindowID, gObjSender,callBackAfterActive ))
		{
			return false;
		}
		
		return true;
	}
	#endregion override

	void Start () 
	{
		ListenBtnsClick(m_StartBtns, OnStartBtnClick);
	}

	/// <summary>
	/// 选择性别
	/// </summary>
	/// <param name="go"></param>
	void OnStartBtnClick(GameObject go)
	{
        string name = Social_pnm.getInstance().Sns_getPlayerName(Social_pnm.getInstance().getModel());

		CUIButton cb = go.GetComponent<CUIButton>();
		Vo_ConstLoad coLoad = Factory_ConstLoad.instance.getCL();
		// Only BTN_1 selects male; any other start button selects female. The name is read from
		// the social helper before either branch runs.
		if (cb.m_BtnValue == ENUMBTNVALUE.BTN_1)
		{
			Service.instance.p_setMale(true, name);
			Analysisor.sendEvt("Event_CGuideWindow_Start", "male");
            //通知TD 性别
            TG_Analysisor_android.td_SendGender("male");
		}
		else
		{
			Service.instance.p_setMale(false, name);
			Analysisor.sendEvt("Event_CGuideWindow_Start", "female");
            //通知TD 性别
            TG_Analysisor_android.td_SendGender("female");
		}

		CGame.instance.ChangeGameState(EnumGameState.PlayStart,gameObject);
	}
}
