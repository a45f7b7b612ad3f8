/*
 * Shows a list of bulletins and leaves when its first button is pressed. Start wires up the click
 * listener, and initData rebuilds one child item per bulletin under the grid. A BTN_1 click pops
 * the window stack, and if nothing was underneath it logs an event and moves the game to
 * BeforeStart.
 */
using UnityEngine;
using System.Collections.Generic;

public class CNoticeWindow : CWindow {
	
	public CUIButton[] m_Btns;
	public UIGrid grid;
	public GameObject prfab;
	List<GameObject> list = new List<GameObject>();

	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return  false;
		}
		
		return true;
	}
	
	public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return false;
		}
		
		return true;
	}
	
	void Start()
	{
		ListenBtnsClick(m_Btns);
	}
	
	/// <summary>
	/// Clears the children made by the previous call, then adds one prefab instance per entry in
	/// order. An empty list leaves the grid empty. Setting repositionNow makes the grid lay out the
	/// new children.
	/// </summary>
	public void initData(List<Vo_Bulletin> data)
	{
		NGUIToolsExt.clearList(list);
		for (int i = 0; i < data.Count; i++)
		{
			GameObject obj = NGUITools.AddChild(grid.gameObject, prfab);
			ItemNotice item = obj.GetComponent<ItemNotice>();
			item.initData(data[i]);
			list.Add(obj);
		}
		
		grid.repositionNow = true;
	}
	
	
	protected override void OnBtnsClick(GameObject go)
	{
		//对象脚本实例
		CUIButton cBtn = go.GetComponent<CUIButton>();
		ENUMBTNVALUE btnValue = cBtn.m_BtnValue;
		switch(btnValue)
		{
		case ENUMBTNVALUE.BTN_1:
		{
				// A null result means the stack held no earlier window, so play starts here
				// instead of returning.
				CWindow popedWindow = CWindowManager.PopWindow();
				if( null == popedWindow )
				{
					Analysisor.sendEvt("Event_CNotice_LoadSuccess_StartGame");
					CGame.instance.ChangeGameState(EnumGameState.BeforeStart, gameObject) ;
				}
			}
			break;
		}
		
	}

}
