/*
 * Screen shown after a player collision. It counts down resurrectionTime seconds and offers two
 * ways back into the run, plus an explicit give-up. click_jianChi calls Service.td_perseverance,
 * and its button is enabled only while times_perseverance is zero or less. click_fuhuo asks
 * m_PlayingParams to revive, and its button is disabled once Control_TemData reports the
 * resurrection limit. Success on either path revives, refreshes the playing window and switches to
 * Running. Timeout or BTN_3 ends perseverance and switches to m_TargetGameState. The countdown is
 * registered with Clock under one key and removed on completion and when the window is disabled.
 */
using System;
using UnityEngine;

public class CWaittingReviveWindow : CWindow
{
    /// <summary>
    /// Adding and removing the countdown both use this one key.
    /// </summary>
    private const string CD_CWaittingReviveWindow = "CD_CWaittingReviveWindow";

    public EnumGameState m_TargetGameState;
    public CResumePlayUI m_ResumeUI;
    public UILabel lb_money;
    public UILabel lb_fuHuoShiZi;
    public UISprite sp_shiZiJia;
    public UISprite sp_daoJiShi;
    public CUIButton[] m_Btns;
    
    /// <summary>
    /// Count format; for example 50 becomes "X50".
    /// </summary>
    String tx = "X{0}";
    Vo_CallBackChange callBackChange;

    /// <summary>
    /// Starting seconds, kept so resetRunCountDown can redraw the full number when the window
    /// closes.
    /// </summary>
    int initCount;

    private CountDown cd;

    public UILabel m_p_txt_NoStr;

    public UILabel m_p_txt_strInfo;
    

    public UISprite m_p_Spite_faceBG;
    public Transform m_p_Spite_face;
    public Texture2D m_icon_man;
    public Texture2D m_icon_woman;

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        // Hides the top-left bar so its stack-popping button isn't available during the wait.
        CWindowManager.DisableWindow(ENUMWINDOWID.Win_TopLeft, this.gameObject);

        refresh();
        initPStr();
        return false;
    }
    void Start() {
        ListenBtnsClick(m_Btns);
        Analysisor.sendEvt("Event_WaittingReviveWindow_Open");

    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        resetRunCountDown();

        return false;
    }

    private void initPStr() {
        Vo_Top<Vo_TopData> aimer = CPlayingWindow.aimPker;
        if (aimer != null) {
            // The score gap is shown as an absolute value inside the PlayWindow_S8 string; for
            // example, a dSroce of -120 shows as "120".
            string dnum = Mathf.Abs(CPlayingWindow.dSroce).ToString();
            dnum = String.Format(StrLoader.instance.getString("PlayWindow_S8"), dnum);

            m_p_txt_strInfo.text = dnum;
            m_p_txt_NoStr.text = aimer.playerName;
            // Male parsing true picks manC, and null or false picks womanC, using
            // CFriendsTopItem's colors.
            m_p_Spite_faceBG.color = (aimer.male != null && bool.Parse(aimer.male)) ? CFriendsTopItem.manC : CFriendsTopItem.womanC;
            if (!String.IsNullOrEmpty(aimer.icon)) {
                // The downloaded face is cached under playerId + ".png" and drawn at 56 by 56;
                // without an icon, the window's own default textures are drawn.
                PicDler.instance.DlWithCache(aimer.icon, aimer.playerId + ".png", (WWW www) => {
                    StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_p_Spite_face, www.texture, new Vector2(56, 56), false));
                });
            }
            else {
                Texture2D tex = (aimer.male != null && bool.Parse(aimer.male)) ? m_icon_man : m_icon_woman;
                StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_p_Spite_face, tex, new Vector2(56, 56), false));

            }
        }
    }

    private void refresh() {
        Vo_ConstLoad vo_cl = Service.instance.f_getConstLoad();
       
        startCountDown(vo_cl.resurrectionTime);
        
        Vo_CallBackChange cbc = CGame.instance.m_PlayingParams.mp_VoChangeOnPlayerCollition;

        lb_money.text = String.Format(tx, vo_cl.perseveranceGold.ToString());

        // True only when times_perseverance is zero or negative.
        bool canPersevere = cbc.result.times_perseverance <= 0 ? true : false;

        setButtonState(m_Btns[0].gameObject, canPersevere);

        // The price of the next revive is looked up by count + 1: after 0 revives entry 1 is
        // fetched, after 2 revives entry 3. With no entry, both labels keep their previous text.
        Vo_Resurrection vo_r = Service.instance.f_getResurrection(cbc.result.times_resurrection + 1);
        
        if (vo_r != null) {
            lb_fuHuoShiZi.text = String.Format(tx, vo_r.consumptionNum.ToString());
            sp_shiZiJia.spriteName = vo_r.consumptionID;
        }
        

        bool resurrectionMaxed = Control_TemData.isResurrectionMax();
        setButtonState(m_Btns[1].gameObject, !resurrectionMaxed);
    }

    private void startCountDown(int initCount) {
        this.initCount = initCount;
        SpriteTools.setPicNumber(sp_daoJiShi, initCount);

        // The target time is now plus initCount seconds in Clock units; for example 10 gives
        // getGMTTime() + 10 * Clock.tSecond.
        cd = new CountDown(Clock.getInstance().getGMTTime() + initCount * Clock.tSecond);

        cd.deRunInLoop = (pass, remind,now) => {
            // Remaining time is rounded to whole seconds, so 2.6 seconds left shows 3.
            SpriteTools.setPicNumber(sp_daoJiShi, Mathf.RoundToInt(remind / Clock.tSecond));
        };
        cd.deRunOnSecond = (pass, remind, now) =>
        {
            SoundManager.PlaySound("A11");
        };
        cd.deRunOnDone = (now) => {
            onCDone();
        };
        Clock.getInstance().addCountDown(CD_CWaittingReviveWindow, cd);

    }

    /// <summary>
    /// Ends perseverance on the service side before switching state, then unregisters the
    /// countdown; reached both by timeout and by BTN_3.
    /// </summary>
    private void onCDone()
    {
        Service.instance.td_endPerseverance();
        CGame.instance.ChangeGameState(m_TargetGameState, this.gameObject);
        Clock.getInstance().removeCountDown(CD_CWaittingReviveWindow);
    }
    private void resetRunCountDown() {
        // Redraws the starting number and unregisters the countdown if one was created, so it
        // can't fire after the window closes.
        SpriteTools.setPicNumber(sp_daoJiShi, initCount);
        if (cd != null) {
            Clock.getInstance().removeCountDown(CD_CWaittingReviveWindow);
        }
    }

    protected override void OnBtnsClick(GameObject go) {
        CUIButton cu = go.gameObject.GetComponent<CUIButton>();
        if (cu.m_BtnValue == ENUMBTNVALUE.BTN_1) {
            click_jianChi();
        }
        else if (cu.m_BtnValue == ENUMBTNVALUE.BTN_2) {
            click_fuhuo();
        }
        else if (cu.m_BtnValue == ENUMBTNVALUE.BTN_3) {
            onCDone();
        }
    }

    private void click_fuhuo() {
        // OnPlayerRevive leaves its result in mp_VoChangeOnPlaying, which is read right after.
        CGame.instance.m_PlayingParams.OnPlayerRevive();
        Vo_CallBackChange ret = CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying;
        if (ret.error != null && ret.error.Count > 0) {
            Analysisor.sendEvt("Event_WaittingReviveWindow_FuHuo_Error", ret.error[0]);
            // Only exception_9 opens the purchase dialog and closes this window; any other error
            // returns with the window open and the countdown still running.
            if (ret.error[0] == "exception_9") {
                openAlert(ret);
            }
            else {
                return;
            }
        }
        else {
            resumeGame(ret);
            Analysisor.sendEvt("Event_WaittingReviveWindow_FuHuo_Success");
        }
        // Reached on success and on exception_9; disabling the window also unregisters the
        // countdown through OnDisableWindow.
        CWindowManager.DisableWindow(m_WindowID, this.gameObject);
    }
    private void click_jianChi() {

        Vo_CallBackChange ret = Service.instance.td_perseverance();
        
           
        // Only exception_1 opens the purchase dialog; any other result, other errors included,
        // resumes the game.
        if (ret.error != null && ret.error.Count > 0 && ret.error[0] == "exception_1") {
            openAlert(ret);
            Analysisor.sendEvt("Event_WaittingReviveWindow_YiLi_Error", ret.error[0]);
        }
        else {
            resumeGame(ret);
            CPlayingWindow playingWin = CWindowManager.GetWindow(ENUMWINDOWID.Win_Running) as CPlayingWindow;
            // This path also starts the playing window's run countdown, which the revive path does
            // not.
            playingWin.showRunCountDown();
            Analysisor.sendEvt("Event_WaittingReviveWindow_YiLi_Success");
        }
        CWindowManager.DisableWindow(m_WindowID, this.gameObject);
    }

    
    /// <summary>
    /// 执行复活
    /// </summary>
    /// <param name="cb"></param>
    private void resumeGame(Vo_CallBackChange cb)
    {
        // Revives first, then refreshes the playing window from cb, then switches to Running.
        Revive.Instance.DoRevive();
        CPlayingWindow win = (CPlayingWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_Running);
        win.refreshByVo_CallBackChange(cb);
        CGame.instance.ChangeGameState(EnumGameState.Running, this.gameObject);
        
    }

    /// <summary>
    /// 执行购买---钱不够
    /// </summary>
    /// <param name="cb"></param>
    private void openAlert(Vo_CallBackChange cb) {
        CJustBuyWindow alertWin = (CJustBuyWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_JustBuy, this.gameObject);
        // The dialog answers through dlgCallBack; cb is kept in callBackChange.
        alertWin.SetAlertInfo(StrLoader.instance.getString("JustBuy_S1"), cb.voPay, dlgCallBack);
          
        callBackChange = cb;
    }

    public void dlgCallBack(ENUMBTNVALUE btnvalue)
    {
        // Any answer other than NO retries through click_fuhuo, even when the dialog came from
        // click_jianChi. NO pops the window stack, and an empty stack switches to PlayOver.
        if (btnvalue != ENUMBTNVALUE.NO)
        {
             click_fuhuo();
        }
        else
        {
            if (null == CWindowManager.PopWindow())      //从弹出窗口栈中取出窗口对象
            {
                CGame.instance.ChangeGameState(EnumGameState.PlayOver, this.gameObject);
            }
        }
    }

    private void setButtonState(GameObject obj, bool state)
    {
        // The collider is what blocks clicks; labels and sprites under obj turn white when enabled
        // and grey when disabled.
        obj.GetComponent<BoxCollider>().enabled = state;
        Color c = Color.white;
        if (state){
            c = Color.white;
        }
        else{
            c = Color.grey;
        }

        UILabel[] uls = obj.GetComponentsInChildren<UILabel>();
        foreach(UILabel ul in uls){
            ul.color = c;
        }

        UISprite[] uss = obj.GetComponentsInChildren<UISprite>();
        foreach(UISprite us in uss){
            us.color = c;
        }
    }
}
