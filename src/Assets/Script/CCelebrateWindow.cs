/*
 * After a ranked submission, shows either the top-three panel or the ranking-up panel from
 * mp_VoSubmited, starts that panel's PlayMaker FSM and reports any ranking gain. With no usable
 * submission it leaves at once. ToLeave goes to the box-opening daily window when boxes remain and
 * to the game-over window otherwise, then closes this window. The share buttons capture a
 * screenshot to pnm.png and pass its path on one frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CCelebrateWindow : CWindow
{
	/// <summary>
	/// Screenshot file name; the share coroutines rebuild the same path under
	/// Application.persistentDataPath.
	/// </summary>
	const string png = "pnm.png";

	public GameObject m_Top3Obj;
	public GameObject m_RankingUpObj;
	public CCelebrateWindowItem me;
	public CCelebrateWindowItem her;

	public CUIButton[] mBtns;

	public GameObject shareObj;

	/// <summary>
	/// Event name sent to the chosen panel's FSM when the window opens.
	/// </summary>
	public string m_StartEvt = "g_EvtStart";

	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{

		if(!base.OnCreateWindow(theEunmWindowID,gObjSender,callBackAfterActive))
		{
			return false;
		}
		bool bool_orderList_Null = IsNull(CGame.instance.m_PlayingParams.mp_VoSubmited);
		bool bool_hasRanking = false;
		if(!bool_orderList_Null)
		{
			bool_hasRanking = true;
		}
	
		bool bool_TopRanking_Enough = false;	//默认为false
		
		// A myIndex below 4, such as 1 to 3, picks the top-three panel; 4 or more picks the
		// ranking-up panel.
		if(!bool_orderList_Null && CGame.instance.m_PlayingParams.mp_VoSubmited.myIndex < 4)	//只有非空 且 排名小于4的时候才会判断为true
		{
			bool_TopRanking_Enough = true;
		}
	
		if(bool_hasRanking || bool_TopRanking_Enough)
		{
			m_Top3Obj.SetActive(bool_TopRanking_Enough);
			m_RankingUpObj.SetActive(!bool_TopRanking_Enough);
			
			if(bool_TopRanking_Enough)
			{
				SetTop3ViewData(CGame.instance.m_PlayingParams.mp_VoSubmited);
				SoundManager.PlaySound("A7");
			}
			else
			{
				SetRankingUpViewData(CGame.instance.m_PlayingParams.mp_VoSubmited);
				SoundManager.PlaySound("A8");
			}
			
			GameObject GObjChild1 = bool_TopRanking_Enough? m_Top3Obj : m_RankingUpObj;
			PlayMakerFSM CSMother = GObjChild1.GetComponent<PlayMakerFSM>();
			CSMother.Fsm.Event(m_StartEvt);

			if (CGame.instance.m_PlayingParams.mp_VoSubmited.currPlayer_old != null) {
					// A lower index is a better rank, so a positive difference is places gained:
					// old index 9 and new index 6 give 3.
					int diff = CGame.instance.m_PlayingParams.mp_VoSubmited.currPlayer_old.index - CGame.instance.m_PlayingParams.mp_VoSubmited.currPlayer.index;
					if (diff > 0) {
							//成就，挑战竞技场排名
							Service.instance.t_try2Done_Ranking (diff);
					}
			}
		}
		else
		{
			// With no valid submission both panels are hidden and the window hands off immediately
			// through ToLeave.
			m_RankingUpObj.SetActive(false);
			m_Top3Obj.SetActive(false);
			ToLeave();
		}

		// Runs on both branches, including after ToLeave has closed the window.
		shareObj.SetActive(true);

		return true;
	}
	
	public override bool OnDisableWindow (ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnDisableWindow(theEunmWindowID,gObjSender,callBackAfterActive))
		{
			return false;
		}	
		return true;
	}
	void Start ()
	{
		ListenBtnsClick(mBtns, OnBtnsClick);
	}
	/// <summary>
	/// Treats the submission as missing when it is null or when any of BeExceeded, currPlayer or
	/// currPlayer_old is null, so OnCreateWindow can read all three afterwards.
	/// </summary>
	private bool IsNull(Vo_RR_Submited<Vo_TopData> theVo)
	{
		if(theVo == null)
		{
			return true;
		}
		
		return (theVo.BeExceeded == null)|| (theVo.currPlayer == null) || (null == theVo.currPlayer_old);
	}
	private void SetRankingUpViewData(Vo_RR_Submited<Vo_TopData> theVo)
	{
		// Fills me with the current player and her with the player just overtaken.
		me.	data2GameObj(theVo.currPlayer);
		her.data2GameObj(theVo.BeExceeded);
	}
	private void SetTop3ViewData(Vo_RR_Submited<Vo_TopData> theVo)
	{
	}
	
	public void ToLeave()
	{
		// Any remaining box opens the daily window in box-opening mode instead of the game-over
		// window.
		int count = CGame.instance.m_PlayingParams.HaveBoxCount ();
		if( count > 0 )
		{
			EverydayWindow leftbox = CWindowManager.EnableWindow(ENUMWINDOWID.Win_Everyday, gameObject) as EverydayWindow;
			leftbox.show4OpenBox();
		}
		else
		{
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_GameOver, gameObject);
		}
		CWindowManager.DisableWindow(m_WindowID, gameObject);
	}
	
	/// <summary>
	/// Only a NO answer opens the game-over window; any other value does nothing.
	/// </summary>
	public void dlgCallBack(ENUMBTNVALUE btnvalue)
	{
		if(btnvalue == ENUMBTNVALUE.NO)
		{
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_GameOver, gameObject);
		}
	}
	
	private void OnBtnsClick(GameObject go)
	{
		CUIButton btn = go.GetComponent<CUIButton>();
		switch(btn.m_BtnValue)
		{

		case ENUMBTNVALUE.BTN_7:	//分享给微博 好友
			StartCoroutine(share("SOCIALTYPE_WEIBO"));
			Analysisor.sendEvt("Event_GameOverWindow_XinLangShare");
			
			break;
		case ENUMBTNVALUE.BTN_8:	//分享到 微信 朋友圈
			StartCoroutine(share("SOCIALTYPE_WEIXIN"));
			Analysisor.sendEvt("Event_GameOverWindow_WeiXinShare");

			break;
		case ENUMBTNVALUE.BTN_9:	//离开
			ToLeave();
			
			break;
		}
	}

	/// <summary>
	/// Application.CaptureScreenshot writes the file at the end of the frame, so the coroutine
	/// waits one frame before handing over the path.
	/// </summary>
	private IEnumerator share (string shareName)
	{
		Application.CaptureScreenshot (png);
		yield return null;
	
		string path = Application.persistentDataPath+"/pnm.png";

		Social_pnm.getInstance ().share
			(shareName, path);
	}

	/// <summary>
	/// Same capture step, but the Weibo text comes from Social_Android.loadTop4GetShareString and
	/// the image is shared inside its callback.
	/// </summary>
	private IEnumerator shareSina()
	{
		Application.CaptureScreenshot (png);
		yield return null;

		string path = Application.persistentDataPath+"/pnm.png";

		Social_Android.loadTop4GetShareString ("SOCIALTYPE_WEIBO", 
		                                       delegate(string mes) {
					ShareController.Instance.ShareSina (mes, path);
				});
	}


	/// <summary>
	/// Captures the screenshot and only stores its path with ShareController.
	/// </summary>
	IEnumerator OauthCoroutine()
	{
		Application.CaptureScreenshot (png);
		yield return null;
		
		
		string path = Application.persistentDataPath+"/pnm.png";
		
		ShareController.Instance.SetImgPath (path);
		
	}

	/// <summary>
	/// Shares a bundled icon from StreamingAssets instead of a screenshot, so no frame wait is
	/// involved.
	/// </summary>
	void shareWeiXin()
	{
		string path = Application.streamingAssetsPath+"/Icon-145.png";

		Social_Android.loadTop4GetShareString ("SOCIALTYPE_WEIXIN", 
		                                       delegate(string mes) {
			ShareController.Instance.ShareWeiXin (mes, path);
		});
	}

}
