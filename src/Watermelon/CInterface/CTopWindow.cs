/*
 * Shows last week's ranking in a scrolling grid, with the confirm button switching to the friends
 * ranking. top_SetData runs as a coroutine: it parks the panel off-screen, sorts the entries,
 * builds the rows, and moves the panel back. It then centers on the given player's row when that
 * row is far enough down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CLastWeekTopListWindow : CWindow
{
	public GameObject m_prefab_TopItem;
	public UIPanel m_top_dragPanel;
	public UIGrid m_grid_Tops;
	CenterOnChild m_CenterOnChild_topList;

	/// <summary>
	/// Set while the window is open and cleared when it is disabled.
	/// </summary>
	bool m_Showing = false;//显示队列中
	CFriendsTopItem m_CFriendsTopItem;
#region IList<Vo_Top<Vo_TopData>>
	IList<Vo_Top<Vo_TopData>> m_currData;
#endregion

	List<Transform> m_ListData = new List<Transform>();
	public GameObject m_SureBtn;

	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return  false;
		}

		m_Showing = true;

		ListenBtnEvt();

		CLoadingWindow.hideLoadingWindow();
		return true;
	}
	public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return false;
		}
		
		m_Showing = false;
		return true;
	}

	public IEnumerator top_SetData(IList<Vo_Top<Vo_TopData>> data, string playerID)
	{
		//初始坐标，防止加载过来是错位的
		m_top_dragPanel.transform.localPosition = new Vector3(10000,
		                                       	m_top_dragPanel.transform.localPosition.y,
		                                       	m_top_dragPanel.transform.localPosition.z);
		yield return null;
		//不然NGUI会把父容器修改回来
		m_top_dragPanel.widgetsAreStatic = false;
		yield return null;

		m_currData = data;
		//翻页用
		int lastOrder = 0;
		if(data != null && data.Count > 0)
		{
			// The cast needs data to be a List at runtime.
			data = top_Sort((List<Vo_Top<Vo_TopData>>)data);
			yield return null;

			m_ListData.Clear();
			m_grid_Tops.repositionNow = false;
			for(int i = 0; i < data.Count; i ++)
			{
				var d = data[i];
				
				//填页：差序填把差值填进去
				if(d.index - lastOrder > 1)
				{
					GameObject _aimItem = 
						NGUITools.AddChild(m_grid_Tops.gameObject, m_prefab_TopItem);
					CFriendsTopItem _aimCF = _aimItem.GetComponent<CFriendsTopItem>();
					_aimCF.SetViewNull(true);
					_aimCF.name = (d.index - 1).ToString();
					m_ListData.Add(_aimItem.transform);
				}
				
				GameObject aimItem = 
					NGUITools.AddChild(m_grid_Tops.gameObject, m_prefab_TopItem);
				CFriendsTopItem aimCF = aimItem.GetComponent<CFriendsTopItem>();
				aimCF.SetViewNull(false);
				aimCF.m_itemData = d;
				aimCF.name = aimCF.m_itemData.index.ToString();
				aimCF.data2GameObj(playerID);
				m_ListData.Add(aimItem.transform);
				
				if(aimCF.m_itemData.playerId == playerID)
				{
					//也不差这点时间了，无论有没有都放一下
					m_CFriendsTopItem = aimCF;
				}
				
				lastOrder = d.index;
			}
		}

		fillText();
		//排列
		m_grid_Tops.repositionNow = true;
		yield return new WaitForSeconds(0.1f);
		//因为要用上一秒的坐标系，所以只能先位移一下防止太早弹完
		m_top_dragPanel.transform.localPosition = new Vector3(tmp.x,
		                                       	m_top_dragPanel.transform.localPosition.y,
		                                       	m_top_dragPanel.transform.localPosition.z);
		yield return new WaitForSeconds(0.1f);
		// Centers only when the player's row was found, there are more than 5 entries, and the
		// player's rank is above 4.
		bool center = (m_CFriendsTopItem != null && data != null && data.Count > 5);
		center = center && m_CFriendsTopItem.m_itemData.index > 4;
		if(center)
		{
			m_CenterOnChild_topList.CenterOnTransform(m_CFriendsTopItem.transform, false);
		}
		
		//不然NGUI会把父容器修改回来
		m_grid_Tops.repositionNow = true;
		yield return null;
		m_top_dragPanel.widgetsAreStatic = true;
	}

	Vector3 tmp = Vector3.zero;
	/// <summary>
	/// Sorts by rank, then moves entries with rank 0 to the end, so [3, 0, 1] becomes [1, 3, 0].
	/// The list passed in is changed in place.
	/// </summary>
	IList<Vo_Top<Vo_TopData>>  top_Sort(List<Vo_Top<Vo_TopData>> list)
	{
		list.Sort(delegate (Vo_Top<Vo_TopData> a, Vo_Top<Vo_TopData> b){
			return a.index - b.index;
		});

		List<Vo_Top<Vo_TopData>> fList = new List<Vo_Top<Vo_TopData>>();
		while (list.Count > 0 && list[0].index == 0)
		{
			fList.Add(list[0]);
			list.RemoveAt(0);
		}
		list.AddRange(fList);
		return list;
	}

	//---BTN---
	private void ListenBtnEvt()
	{
		UIEventListener.Get(m_SureBtn).onClick =(GameObject go) =>{
			toFTL();
		};
	}

	/// <summary>
	/// Opens the friends ranking at the player's recent stage, then closes this window.
	/// </summary>
	public static void toFTL()
	{
		Vo_CallBackList cbl = Service.instance.p_getPlayerInfo();
		
		CFriendsTopListWindow fl = 
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_FriendTopList, null) as CFriendsTopListWindow;
		fl.initParam(cbl.voPlayerInfo.recentStage);

		CWindowManager.DisableWindow(ENUMWINDOWID.Win_LastWeekTopList, null);
	}
	
}
