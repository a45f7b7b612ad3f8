/*
 * Runs a one-to-one chat with the player in otherPlayerId. initData clears the grid and schedules
 * load_PrivateTalk_Info to repeat, and each load fetches the conversation and rebuilds the items
 * through the initData_one coroutine. Sending with BTN_4 first asks Service.social_whisper for
 * errors, then posts the input text, starts a countdown that hides the send button, and rebuilds
 * the grid from the returned list. BTN_1 pops the window and cancels every repeating invoke.
 * setWaitBtn always shows the wait icon and the retry button as opposites.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class CPrivateTalkWindow : CWindow
{

    public CUIButton[] m_Btns;
    public UILabel m_countDownTime;
    public UILabel noMessageTip;
    public CTalking_One m_ItemPrefab_One;
    public UIGrid m_talkGrid_one;
    public UIInput talkInput;
    public UIScrollBar bar;
    public Transform m_fayang;

    private UICenterOnChild talkGrid_onChild;
    /// <summary>
    /// Holds every item spawned into the grid, so ClearItemList can destroy them before each
    /// reload.
    /// </summary>
    private List<CTalking_One> m_talkingList = new List<CTalking_One>();
    private List<Vo_Chat_MessageInfo> data = new List<Vo_Chat_MessageInfo>();
    /// <summary>
    /// The default of 15 is replaced by the configured speakRefreshTime in init.
    /// </summary>
    private float refreshTime = 15;
    private CTopRightWindow cr;

    public string otherPlayerId;

    /*专属*/
    private CTalking_One last_talking_one;
    /// <summary>
    /// Seconds left before the send button returns. The count starts at countDownTime.
    /// </summary>
    private int now_time;
    private int countDownTime = 10;
    private string time_s;

	public GameObject waitIcon;
	public GameObject retryBtn;
    #region Unity Message

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        init();
        
        return false;
    }
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        // Closing also closes the top-right window that init opened.
        CWindowManager.DisableWindow(ENUMWINDOWID.Win_TopRight, gameObject);

        return false;
    }
    #endregion

    void init()
    {
        // Button index 1 shows the gem cost of a whisper, so m_Btns needs at least two entries.
        m_Btns[1].m_Label.text = Service.instance.f_getConstLoad().whisperConsumptionGem.ToString();
        cr = CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopRight, null) as CTopRightWindow;
        // cr is kept so that faYan can refresh it after a send.
        cr.toMinMode();
        countDownTime = Service.instance.f_getConstLoad().speakTime;
        refreshTime = Service.instance.f_getConstLoad().speakRefreshTime;
    }


    void Start()
    {
        // The grid object must carry a UICenterOnChild, which initData_one uses to scroll.
        talkGrid_onChild = m_talkGrid_one.GetComponent<UICenterOnChild>();
        ListenBtnsClick(m_Btns);
		// Retry re-runs a single load and does not touch the repeating schedule.
		UIEventListener.Get (retryBtn).onClick = delegate(GameObject obj) {
			load_PrivateTalk_Info();
		};
        time_s = StrLoader.instance.getString("CtalkingCountDown_S10");
    }

    #region 专属聊天窗口
    /// <summary>
    /// InvokeRepeating first fires after one second. With countDownTime 10 the label shows 10, then
    /// 9, and so on down to 0, one step per second.
    /// </summary>
    private void startCountDown()
    {
        now_time = countDownTime;
        m_fayang.gameObject.SetActive(false);
        m_countDownTime.gameObject.SetActive(true);
        m_countDownTime.text = string.Format(time_s, now_time);
        InvokeRepeating("CountDown", 1, 1);
    }
    private void CountDown()
    {
        
        now_time--;
        m_countDownTime.text = string.Format(time_s, now_time);
        // At zero the send button comes back and the repeat is cancelled.
        if (now_time == 0)
        {
            resetFayanBtn();
            CancelInvoke("CountDown");
        }
    }

    private void resetFayanBtn()
    {
        m_countDownTime.gameObject.SetActive(false);
        m_fayang.gameObject.SetActive(true);
    }

    public void initData(string otherPlayerId)
    {

        ClearItemList();
        this.otherPlayerId = otherPlayerId;
        resetFayanBtn();
        // The first load comes after 1 second, then one every refreshTime seconds. A schedule made
        // earlier is not cancelled here; only the CancelInvoke in BTN_1 stops it.
        InvokeRepeating("load_PrivateTalk_Info", 1, refreshTime);

    }


    /// <summary>
    /// The request sets senderId to the other player and playerId to the local player.
    /// sendToOtherTalkData sets the same fields the other way round.
    /// </summary>
    private void load_PrivateTalk_Info()
    {
        ClearItemList();
		setWaitBtn (true);
		noMessageTip.gameObject.SetActive (false);
        //private talk 
        Vo_PlayerInfo _pInfo = Service.instance.p_getPlayerBasic().voPlayerInfo;
        Talk_Loader_Impl talk = (Talk_Loader_Impl)Talk_Loader<Vo_TalkData>.instance;
        Vo_Chat_Message_FromClient vo = new Vo_Chat_Message_FromClient();
        vo.senderId = otherPlayerId;
        vo.playerId = _pInfo.playerId;
        talk.load_Talk_one_Private(delegate(List<Vo_Chat_MessageInfo> data)
        {
			// A null or empty list shows the no-message tip instead of building items.
			waitIcon.gameObject.SetActive (false);
			if(data!=null&&data.Count>0)
			{
                StartCoroutine(initData_one(data, _pInfo.playerId));
			}
			else
			{
				ClearItemList();
				noMessageTip.gameObject.SetActive (true);
				noMessageTip.text = StrLoader.instance.getString("CTalkingWindow_S7");
                fillText();
			}
        },
        delegate()
        {
			// On failure, setWaitBtn(false) hides the wait icon and shows retry.
			setWaitBtn (false);
        }, vo);
    }

    protected override void OnBtnsClick(GameObject go)
    {
        CUIButton _Button = go.GetComponent<CUIButton>();
        open(_Button.m_BtnValue, null);
    }

    public void open(ENUMBTNVALUE value, string title)
    {
        switch (value)
        {
              
            case ENUMBTNVALUE.BTN_1:
                CWindowManager.PopWindow();
				waitIcon.SetActive(false);
				retryBtn.SetActive(false);
				noMessageTip.gameObject.SetActive(false);
				// CancelInvoke with no arguments stops both the refresh and the countdown repeats
				// on this behaviour.
				CancelInvoke();
                break;

            case ENUMBTNVALUE.BTN_4:
                faYan();
                break;
        }
    }

    private void faYan()
    {
        // If social_whisper reports errors, only the first one is looked at, and only exception_9
        // opens the need-gem prompt. Any other error, or an empty input, sends nothing.
        Vo_CallBackChange _vcCheck = Service.instance.social_whisper();
        if (_vcCheck.error.Count > 0)
        {
            string _stErr = _vcCheck.error[0];
            switch (_stErr)
            {
                case "exception_9":
                    PromptWindowManger.showCPromptWindow_needGem(_stErr, gameObject);
                    break;
                default:
                    break;
            }
        }
        else if (talkInput.value != null && talkInput.value.Length > 0)
        {
            cr.RefreshWindow();
            Vo_PlayerInfo _pInfo = Service.instance.p_getPlayerBasic().voPlayerInfo;
            Talk_Loader_Impl talk = (Talk_Loader_Impl)Talk_Loader<Vo_TalkData>.instance;
            sendToOtherTalkData(_pInfo, talk);
        }
    }

    private void sendToOtherTalkData(Vo_PlayerInfo voPlayerInfo, Talk_Loader_Impl talk)
    {
        ClearItemList();
		setWaitBtn (true);
		noMessageTip.gameObject.SetActive (false);
        Vo_Chat_Message_FromClient vo = new Vo_Chat_Message_FromClient();
        vo.senderId = voPlayerInfo.playerId;
        // Here the local player is the sender and the other player is the receiver.
        vo.playerId = otherPlayerId;
        vo.content = talkInput.value;
        talk.load_Talk_one_SendToOther(delegate(List<Vo_Chat_MessageInfo> data)
        {
            if (data != null && data.Count > 0)
            {
				waitIcon.gameObject.SetActive (false);
                // The countdown starts only when the server returns a non-empty list.
                startCountDown();
                StartCoroutine(initData_one(data, voPlayerInfo.playerId));
            }
			else
			{
				ClearItemList();
				noMessageTip.gameObject.SetActive (true);
				noMessageTip.text = StrLoader.instance.getString("CTalkingWindow_S7");
                fillText();
			}
		},
		delegate()
		{
			setWaitBtn (false);
		}, vo);

    }
    private IEnumerator initData_one(List<Vo_Chat_MessageInfo> data, string myId)
    {
        //排序按照时间升序
        data.Sort(GameSort.sort_Chat_MessageInfo);
        // Waits one frame after sorting before the items are created.
        yield return null;
        for (int i = 0; i < data.Count; i++)
        {

            GameObject _go = NGUITools.AddChild(m_talkGrid_one.gameObject, m_ItemPrefab_One.gameObject);
            CTalking_One _item = _go.GetComponent<CTalking_One>();
            _item.setPrivateData(data[i], myId);
            m_talkingList.Add(_item);
            // Remembers the second-to-last item; with 5 messages that is index 3.
            if (i == data.Count - 2) { last_talking_one = _item; }
        }
        m_talkGrid_one.repositionNow = true;
        // Gives the grid time to apply repositionNow before centering. Centering only happens for
        // more than three messages.
        yield return new WaitForSeconds(0.1f);
		bool center = (last_talking_one != null) && (data.Count > 3);
        if (center)
        {
            talkGrid_onChild.CenterOn(last_talking_one.transform);
        }

    }
    #endregion

    #region 私有
    /// <summary>
    /// 清空列表
    /// </summary>
    private void ClearItemList()
    {
        foreach (CTalking_One item in m_talkingList)
        {
            UnityEngine.Object.Destroy(item.gameObject);
        }
        m_talkingList.Clear();
    }

	/// <summary>
	/// true shows the wait icon and hides retry; false does the reverse.
	/// </summary>
	private void setWaitBtn(bool val){
		waitIcon.SetActive (val);
		retryBtn.SetActive (!val);
        fillText();
	}
    #endregion
}
