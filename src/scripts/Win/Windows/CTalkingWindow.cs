/*
 * Chat window with two tabs: BTN_1 shows the public chat list and BTN_2 the message board. Each
 * tab switch clears that tab's rows, shows the wait icon and requests data from Talk_Loader_Impl.
 * The callbacks hide the icon and either build rows through a coroutine or show the no-message
 * tip; a failure shows the retry button. Sending a public message first calls social_speek, then
 * posts the text; when the server returns messages, the list is rebuilt and the send button is
 * locked for the configured speak time. init must run before open, because every request uses the
 * loader and player info it caches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class CTalkingWindow : CWindow
{
    const int btnsCount = 2;

    /// <summary>
    /// Sent to the server as chatSize in public chat requests.
    /// </summary>
    const int chatSize = 10;

    public CUIButton[] m_Btns;

    /// <summary>
    /// The current tab; the retry button and the send button both branch on it.
    /// </summary>
    ENUMBTNVALUE curTabValue = ENUMBTNVALUE.BTN_1;
    public GameObject m_ReturnBtn;
    public GameObject m_FaYanBtn;

    public UIToggle[] m_ChkBtns = new UIToggle[btnsCount];//预计算
    public UIGrid m_talkGrid_all;
    public UIGrid m_talkGrid_one;
    public UICenterOnChild uiCenterOnChild_all;
    public UICenterOnChild uiCenterOnChild_one;
    /// <summary>
    /// Row to scroll to after a rebuild, shared by both tab coroutines.
    /// </summary>
    GameObject centerItem;
    public CTalking_All m_ItemPrefab_All;
    public CTalking_One m_ItemPrefab_One;
    public UIInput talkInput;
    public UIScrollBar bar;
    public Transform numPanel;
    public UILabel m_num;
    public UILabel m_countDownTime;
    public CUIButton baoshiNum;
    Vo_PlayerInfo voPlayerInfo;
    Talk_Loader_Impl tl;
    int now_time;
    string time_s;
    List<CTalking_All> m_talkingList = new List<CTalking_All>();
    List<CTalking_One> m_talking2List = new List<CTalking_One>();

    public GameObject waitIcon;
    public GameObject retryBtn;
    public GameObject panel_all;
    public GameObject panel_one;
    public GameObject refreshBtn;
    //设置一个float值来控制刷新时间
    float refreshTime = 20;
    /// <summary>
    /// Seconds the send button stays hidden after a post; init replaces it with the speakTime
    /// constant.
    /// </summary>
    int countDownTime = 10;
    /// <summary>
    /// VIP flag strings sent with a message: "1" when the player's VIP time is above zero, else
    /// "0".
    /// </summary>
    string isvip = "1";
    string novip = "0";
    public UILabel noMessageTip;
    CTopRightWindow cr;
    
    static string GetAllTalkData = "getAllTalkData";

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID,
        GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        init();
        // The window always opens on the public chat tab.
        open(ENUMBTNVALUE.BTN_1, null);

        return false;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender,
        DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        CWindowManager.DisableWindow(ENUMWINDOWID.Win_TopRight, this.gameObject);
        return false;
    }

    private void init()
    {
        voPlayerInfo = Service.instance.p_getPlayerBasic().voPlayerInfo;
        tl = (Talk_Loader_Impl)Talk_Loader<Vo_TalkData>.instance;
        // The gem cost of speaking is shown on the gem button.
        baoshiNum.m_Label.text = Service.instance.f_getConstLoad().speakConsumptionGem.ToString();
        cr = (CTopRightWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopRight, null);
        // The top-right window is enabled here in its minimal mode and closed again in
        // OnDisableWindow.
        cr.toMinMode();
        countDownTime = Service.instance.f_getConstLoad().speakTime;
    }

    void Start()
    {
        time_s = StrLoader.instance.getString("CtalkingCountDown_S10");
        ListenBtnsClick(m_Btns);
        bar.value = 0;
        UIEventListener.Get(m_ReturnBtn).onClick += delegate(GameObject obj)
        {
            if (null == CWindowManager.PopWindow())
            {

                CWindowManager.EnableWindow(ENUMWINDOWID.Win_FriendTopList, this.gameObject);
                // CancelInvoke also stops a running send countdown.
                CancelInvoke();
            }
        };
        UIEventListener.Get(m_FaYanBtn).onClick = FayanBtnClick;
        // Retry reloads whichever tab is current.
        UIEventListener.Get(retryBtn).onClick = delegate(GameObject obj)
        {
            if (curTabValue == ENUMBTNVALUE.BTN_1)
            {
                getAllTalkData();
            }
            else
            {
                getOneTalkData(true);
            }
        };
        UIEventListener.Get(refreshBtn).onClick = delegate(GameObject obj)
        {
            Debug.LogError("刷新");

        };
    }


    void FayanBtnClick(GameObject obj)
    {
        // An empty public message returns before social_speek runs.
        if (curTabValue == ENUMBTNVALUE.BTN_1 && string.IsNullOrEmpty(talkInput.value))
        {
            return;
        }
        Vo_CallBackChange vo = Service.instance.social_speek();
        // Only the exception_9 error is handled, with the need-gem prompt; other error codes are
        // passed over.
        if (vo.error.Count > 0)
        {
            string eStr = vo.error[0];
            switch (eStr)
            {
                case "exception_9":

                    PromptWindowManger.showCPromptWindow_needGem(eStr, this.gameObject);
                    break;

            }
        }
        else
        {
            Vo_PlayerInfo vo_p = Service.instance.p_getPlayerBasic().voPlayerInfo;
            Talk_Loader_Impl tli = (Talk_Loader_Impl)Talk_Loader<Vo_TalkData>.instance;
            // On the message board tab, social_speek still runs but no text is sent here.
            if (curTabValue == ENUMBTNVALUE.BTN_1)
            {
                if (talkInput.value != null && talkInput.value.Length > 0)
                {
                    cr.RefreshWindow();
                    // The parameters shadow the voPlayerInfo and tl fields, so the values read
                    // just above are the ones used.
                    sendDataToAllTalk(vo_p, tli);
                }
            }
        }
    }

    protected override void OnBtnsClick(GameObject go)
    {
        CUIButton btn = go.GetComponent<CUIButton>();
        open(btn.m_BtnValue, null);
    }


    public void open(ENUMBTNVALUE value, String title)
    {
        controlCColorEffect(value);
        this.curTabValue = value;
        // Only the chosen tab's grid and panel stay active.
        m_talkGrid_all.gameObject.SetActive(value == ENUMBTNVALUE.BTN_1);
        m_talkGrid_one.gameObject.SetActive(value == ENUMBTNVALUE.BTN_2);
        panel_all.SetActive(value == ENUMBTNVALUE.BTN_1);
        panel_one.SetActive(value == ENUMBTNVALUE.BTN_2);
        switch (value)
        {
            case ENUMBTNVALUE.BTN_1:
                getAllTalkData();
                break;
            case ENUMBTNVALUE.BTN_2:
                getOneTalkData(true);
                break;
        }
    }

    void getAllTalkData()
    {
        ClearItemList();
        setWaitBtn(true);
        noMessageTip.gameObject.SetActive(false);
        numPanel.gameObject.SetActive(false);
        Vo_Chat_FromClient vcf = new Vo_Chat_FromClient();
        vcf.playerId = voPlayerInfo.playerId;
        vcf.chatSize = chatSize;
        Talk_Base<Vo_TalkData>.Talk_All_Done talk_all_done = delegate(List<Vo_Chat_Info> data)
        {
            waitIcon.SetActive(false);
            if (data != null && data.Count > 0)
            {
                this.StartCoroutine(initData_all(data));
            }
            else
            {
                ClearItemList();
                noMessageTip.gameObject.SetActive(true);
                noMessageTip.text = StrLoader.instance.getString("CTalkingWindow_S7");
                fillText();
            }
            // Runs after both success and failure, so the badge updates even when the chat load
            // fails.
            getUnReadNum();
        };
        Talk_Base<Vo_TalkData>.Talk_Failed talk_failed = delegate()
        {
            // Hides the wait icon and brings back the retry button.
            setWaitBtn(false);
            getUnReadNum();
        };
        tl.load_Talk_all(talk_all_done, talk_failed, vcf);
    }

    void sendDataToAllTalk(Vo_PlayerInfo voPlayerInfo, Talk_Loader_Impl tl)
    {
        ClearItemList();
        waitIcon.SetActive(true);
        noMessageTip.gameObject.SetActive(false);
        Vo_Chat_FromClient vcf = new Vo_Chat_FromClient();
        vcf.playerId = voPlayerInfo.playerId;
        vcf.chatSize = chatSize;
        vcf.playerName = voPlayerInfo.palyerName;
        // A Control_VIP.getDateTimeR() result above zero marks the message as VIP.
        vcf.vip = Control_VIP.getDateTimeR() > 0 ? isvip : novip;
        vcf.content = talkInput.value;
        Talk_Base<Vo_TalkData>.Talk_All_Done talk_all_done = delegate(List<Vo_Chat_Info> data)
        {
            waitIcon.SetActive(false);
            // The send countdown starts only when the response contains messages; an empty reply
            // leaves the list cleared.
            if (data != null && data.Count > 0)
            {
                startCountDown();
                this.StartCoroutine(initData_all(data));
            }
        };
        Talk_Base<Vo_TalkData>.Talk_Failed talk_failed = delegate()
        {
            waitIcon.SetActive(false);
        };
        // A null player name means nothing is sent.
        if (vcf.playerName != null)
        {
            tl.send_Talk_all(talk_all_done, talk_failed, vcf);
        }
    }

    void getUnReadNum()
    {
        Vo_Chat_Message_FromClient vcm = new Vo_Chat_Message_FromClient();
        vcm.playerId = voPlayerInfo.playerId;
        Talk_Base<Vo_TalkData>.Talk_One_Done talk_one_done = delegate(List<Vo_Chat_MessageBoard_Info> data)
        {
            // The badge is updated only for non-empty data; otherwise it keeps its current state.
            if (data != null && data.Count > 0)
            {
                setUnReadNum(data);
            }
        };
        Talk_Base<Vo_TalkData>.Talk_Failed talk_failed = delegate()
        {
        };
        tl.load_Talk_one(talk_one_done, talk_failed, vcm);
    }
    void getOneTalkData(Boolean isInitData_one)
    {
        ClearItemList2();
        setWaitBtn(true);
        noMessageTip.gameObject.SetActive(false);
        Vo_Chat_Message_FromClient vcm = new Vo_Chat_Message_FromClient();
        vcm.playerId = voPlayerInfo.playerId;
        Talk_Base<Vo_TalkData>.Talk_One_Done talk_one_done = delegate(List<Vo_Chat_MessageBoard_Info> data)
        {
            waitIcon.SetActive(false);
            if (data != null && data.Count > 0)
            {
                // With false, the rows are cleared and the request is made, but nothing is
                // rebuilt; every call here passes true.
                if (isInitData_one)
                {
                    this.StartCoroutine(initData_one(data));
                }
            }
            else
            {
                noMessageTip.gameObject.SetActive(true);
                noMessageTip.text = StrLoader.instance.getString("CTalkingWindow_S7");
                fillText();
            }
        };
        Talk_Base<Vo_TalkData>.Talk_Failed talk_failed = delegate()
        {
            setWaitBtn(false);
        };
        tl.load_Talk_one(talk_one_done, talk_failed, vcm);
    }
    
    void setUnReadNum(IList<Vo_Chat_MessageBoard_Info> data)
    {
        int num = 0;
        foreach (Vo_Chat_MessageBoard_Info vmi in data)
        {
            // Only positive unread counts are summed: unread values 2, 0 and 3 give 5 and show the
            // badge, while a total of 0 hides it.
            if (vmi.unread > 0)
            {
                num += vmi.unread;
            }
        }
        numPanel.gameObject.SetActive(num > 0);
        m_num.text = num.ToString();
    }
    void setWaitBtn(bool val)
    {
        waitIcon.SetActive(val);
        retryBtn.SetActive(!val);
        fillText();
    }

    void controlCColorEffect(ENUMBTNVALUE value)
    {
        for (int i = 0; i < btnsCount; i++)
        {
            if (m_Btns[i].m_BtnValue == value)
            {
                m_ChkBtns[i].value = true;
            }
            else
            {
                m_ChkBtns[i].value = false;
            }
        }
    }

    private IEnumerator initData_all(List<Vo_Chat_Info> data)
    {
        data.Sort(GameSort.sort_Chat_Info);
        // Waiting a frame lets rows destroyed by ClearItemList disappear before the new ones are
        // laid out.
        yield return null;
        for (int i = 0; i < data.Count; i++)
        {
            var _go = NGUITools.AddChild(m_talkGrid_all.gameObject, m_ItemPrefab_All.gameObject);
            CTalking_All item = _go.GetComponent<CTalking_All>();
            item.init(data[i]);
            m_talkingList.Add(item);
            // The second-to-last row is the scroll target; with 5 rows that is index 3.
            if (i == data.Count - 2)
            {
                centerItem = _go;
            }
        }
        m_talkGrid_all.repositionNow = true;
        // One frame gives the grid time to apply repositionNow before centering.
        yield return null;
        // Centering is used only for more than 3 rows; shorter lists stay where the scroll bar
        // left them.
        uiCenterOnChild_all.enabled = (centerItem != null && data.Count > 3);
        if (uiCenterOnChild_all.enabled)
        {
            uiCenterOnChild_all.CenterOn(centerItem.transform);
        }
    }
    private IEnumerator initData_one(List<Vo_Chat_MessageBoard_Info> data)
    {
        data.Sort(GameSort.sort_MessageBoard_Info);
        yield return null;
        for (int i = 0; i < data.Count; i++)
        {
            var _go = NGUITools.AddChild(m_talkGrid_one.gameObject, m_ItemPrefab_One.gameObject);
            CTalking_One item = _go.GetComponent<CTalking_One>();
            item.setLiuYanData(data[i]);
            m_talking2List.Add(item);
            // The message board scrolls to its last row instead.
            if (i == data.Count - 1)
            {
                centerItem = _go;
            }
        }
        m_talkGrid_one.repositionNow = true;
        yield return null;
        uiCenterOnChild_one.enabled = (centerItem != null && data.Count > 3);
        if (uiCenterOnChild_one.enabled)
        {
            uiCenterOnChild_one.CenterOn(centerItem.transform);
        }
    }

    void ClearItemList()
    {
        foreach (CTalking_All item in m_talkingList)
        {
            UnityEngine.Object.Destroy(item.gameObject);
        }
        m_talkingList.Clear();
    }
    void ClearItemList2()
    {
        foreach (CTalking_One item in m_talking2List)
        {
            UnityEngine.Object.Destroy(item.gameObject);
        }
        m_talking2List.Clear();
    }
    void startCountDown()
    {
        now_time = countDownTime;
        this.m_FaYanBtn.SetActive(false);
        m_countDownTime.gameObject.SetActive(true);
        this.m_countDownTime.text = string.Format(time_s, now_time);
        // CountDown first runs after one second and then every second.
        this.InvokeRepeating("CountDown", 1, 1);
    }
    void CountDown()
    {
        // With a speak time of 10, the label reads 10, then 9 down to 0 over ten seconds, and then
        // the button returns.
        this.now_time--;
        this.m_countDownTime.text = string.Format(time_s, now_time);
        if (this.now_time == 0)
        {
            // CancelInvoke with no arguments stops every pending invoke on this component.
            CancelInvoke();
            m_countDownTime.gameObject.SetActive(false);
            this.m_FaYanBtn.SetActive(true);
        }
    }

}
