/// <summary>
/// 描述：设置界面
/// </summary>
using UnityEngine;

/// <summary>
/// The settings panel has three tabs and three sliding on/off switches whose state is kept in
/// PlayerPrefs as "open" or "close". It also has a Weibo login/reward area and a rate-the-game
/// reward row. Opening the window reads the stored states, places each knob, then asks the platform
/// layer for the version and Weibo login state through callbacks that fill the labels later.
/// </summary>
public class CSettingWindow : CWindow
{
    const string Forward = "Forward";  //当两个开关选项都并未点击的状态下，默认是Forward化状态
    const string Reverse = "Reverse";

    /// <summary>
    /// controlCColorEffect indexes both m_ChkBtns and m_TabBtns from 0 to btnsCount - 1. Either
    /// array being shorter than this throws.
    /// </summary>
    const int btnsCount = 3;
    public CUIButton[] m_Btns;			//左侧按钮
    public CUIButton[] m_TabBtns;

    public UISlider soundBg;            //背景声音滑动条
    public UISlider soundEffect;            //音效声音滑动条

    public UILabel version;            //版本信息

    public Transform tongZhi_huaKuai,//弹出通知开关中的滑块
        soundBg_huaiKuai,           //声音背景中的滑块
        soundEffect_huaKuai;        //声音音效中的滑块

    public Transform setting,//设置
        help,//帮助
        about;//关于

    public GameObject tongZhi_guan; //关闭弹窗状态图片
    public GameObject soundBg_guan;     //关闭背景声音中的按钮
    public GameObject soundEffect_guan; //关闭音效中的按钮

    public CUIButton m_Rwdwb;                  //微博奖励label
    public CUIButton m_RwdScore;
    public CUIButton m_WbLogindBtn;              //微博登录按钮
    public UILabel m_LblWeiboName;

    public GameObject mWbNonLogin;
    public GameObject mScoreNot;
    public GameObject mWbLogined;
    public GameObject mPPBtn;

    /// <summary>
    /// setVector places a knob at one of these two positions and points its tween at the other, so
    /// one tween run slides the knob to the opposite state.
    /// </summary>
    Vector3 vectorKai = new Vector3(31.75727f, -2.8125f, 0);  //打开的状态
    Vector3 vectorGuan = new Vector3(-27.22052f, -2.8125f, 0); //关闭的状态
    public UIToggle[] m_ChkBtns = new UIToggle[btnsCount];
    /// <summary>
    /// 当父类创建窗口的时候调用此方法  1
    /// </summary>
    /// <param name="theEunmWindowID">  窗口的ID </param>
    /// <param name="gObjSender">   调用这个窗口的对象 </param>
    /// <param name="callBackAfterActive">  窗口激活后 执行的回调 </param>
    /// <returns></returns>
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID,
    GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        // initData runs only after the base class accepts the window. Selecting BTN_5 afterwards
        // makes every opening start on the settings page with its tab checked.
        initData();
                           controlCColorEffect(ENUMBTNVALUE.BTN_5);
        return true;
    }

    /// <summary>
    /// 当父类销毁窗口的时候，调用此方法 内部不再调用 OnDestroyWindow()方法 2
    /// </summary>
    /// <returns></returns>
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID,
     GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return true;
    }

    void Start()
    {
        ListenBtnsClick(this.m_Btns);
        ListenBtnsClick(this.m_TabBtns, OnTabBtnsClick);
        // A switch's stored state is flipped when its knob tween finishes, not on the click. So
        // the pref, the overlay and the volume change only after the slide animation ends.
        tongZhi_huaKuai.GetComponent<UIPlayTween>().onFinished.Add(new EventDelegate(TongZhiEnd));
        soundBg_huaiKuai.GetComponent<UIPlayTween>().onFinished.Add(new EventDelegate(soundBgEnd));
        soundEffect_huaKuai.GetComponent<UIPlayTween>().onFinished.Add(new EventDelegate(soundEffectEnd));
    }

    void showRewards()
    {
        // This is the not-logged-in view. The binding reward count is formatted into "OpenBox_S4",
        // and its id is used as the sprite name.
        SetWeiberLogined(false);

        Vo_SocialRewards rw = Service.instance.RewardsInfo("binding", "SOCIALTYPE_WEIBO");

        string text = StrLoader.instance.getString("OpenBox_S4");
        text = string.Format(text, rw.rewardNum.ToString());
        this.m_Rwdwb.m_Label.text = text;
        this.m_Rwdwb.m_Sprite.spriteName = rw.rewardId;
    }

    void showWeiBerLogined()
    {
        SetWeiberLogined(true);
        m_LblWeiboName.text = Service.instance.p_getPlayerBasic().voPlayerInfo.palyerName;
    }

    void SetWeiberLogined(bool thebl)
    {
        mWbNonLogin.SetActive(!thebl);
        mWbLogined.SetActive(thebl);
    }

    /// <summary>
    /// The rating row appears only on iPhone, and mPPBtn is hidden on every platform. A null reward
    /// leaves the label and sprite as they were.
    /// </summary>
    void ShowGiveScoreView()
    {
        bool isIPhone = Application.platform == RuntimePlatform.IPhonePlayer;
        mPPBtn.SetActive(false);
        mScoreNot.SetActive(isIPhone);

        if (isIPhone)
        {
            Vo_Reward rewardInfo = Service.instance.score_showScoreReward();
            if (rewardInfo != null)
            {
                this.m_RwdScore.m_Label.text = string.Format(StrLoader.instance.getString("OpenBox_S4"), rewardInfo.rwCount);
                this.m_RwdScore.m_Sprite.spriteName = rewardInfo.rwObjId;
            }
        }
      

    }

    void UpdateWeiberAndScoreView()
    {
        // When Service.instance is null, the Weibo and rating rows are left untouched, but
        // fillText still runs.
        if (Service.instance!=null)
        {

            // The handler is assigned before Sns_isOauth is sent so the reply finds it. A reply of
            // "1" shows the logged-in view, and any other string shows the binding reward.
            Social_OSCB_Impl.instance.done = (string isOauth) => {



                if (isOauth.Equals("1"))
                {
                    showWeiBerLogined();
                }
                else
                {
                    showRewards();
                }
            };

            Social_pnm.getInstance().Sns_isOauth("SOCIALTYPE_WEIBO");

            ShowGiveScoreView();
        }

        this.fillText();
    }

    /// <summary>
    /// 查询状态  并 设置滑块位置
    /// </summary>
    void initData()
    {
        setVersion();
        //背景声音
        bool bgSoundState = getState("PNM_BgSoundKey", "open", string.Empty);
        setVector(soundBg_huaiKuai, bgSoundState);
        soundBg_guan.SetActive(!bgSoundState);
        //音效声音
        bool soundEffectState = getState("PNM_SoundEffectKey", "open", string.Empty);
        setVector(soundEffect_huaKuai,soundEffectState);
        soundEffect_guan.SetActive(!soundEffectState);
        //弹出通知
        bool tongZhiState = getState("PNM_TongZhiKey", "open", string.Empty);
        setVector(tongZhi_huaKuai,tongZhiState);
        tongZhi_guan.SetActive(!tongZhiState);
        UpdateWeiberAndScoreView();
        this.fillText();
    }
    /// <summary>
    /// 设置版本信息
    /// </summary>
    private void setVersion()
    {
        // The label is filled only when the version callback fires, which can be after this method
        // returns. The handler is stored before getVersion is requested.
        Version_OSCB_Impl.getVersionDone mDone = (vr)=>{
            version.text = vr.versionName;
        };

        Version_OSCB_Impl.instance.getVerDone = mDone;
        Social_pnm.getInstance().getVersion();
    }
    /// <summary>
    /// 改变背景声音
    /// </summary>
    /// <param name="val"></param>
    private void OnBgSoundValueChange(float val)
    {
        SoundManager.setCurrMusicVolume(val);
    }
    /// <summary>
    /// 改变音效声音
    /// </summary>
    /// <param name="val"></param>
    private void OnSoundEffectValueChange(float val)
    {
        Logcat.LogError("????????"+val);
    }
    //所有按钮的点击的回调
    protected override void OnBtnsClick(GameObject go)
    {
        CUIButton temp_Script = go.GetComponent<CUIButton>();
        switch (temp_Script.m_BtnValue)
        {

            // The friend top list replaces this window only when PopWindow returns null. Otherwise
            // the click does nothing more here.
            case ENUMBTNVALUE.BTN_1:  //排行榜
                if (null == CWindowManager.PopWindow())
                {
                    CWindowManager.DisableWindow(ENUMWINDOWID.Win_Setting, this.gameObject);
                    CWindowManager.EnableWindow(ENUMWINDOWID.Win_FriendTopList, this.gameObject);
                }
               
                break;

            case ENUMBTNVALUE.BTN_2:    //微博登录
                Social_pnm.getInstance().login("SOCIALTYPE_WEIBO");
                break;

            case ENUMBTNVALUE.BTN_3:     //微博分享
                Social_pnm.getInstance().share("SOCIALTYPE_WEIBO", null);
                break;
            case ENUMBTNVALUE.BTN_4:     //给予好评
                // The score success report is sent immediately after opening the rating page,
                // without waiting for any result from it.
                RateManager.Instance.GoToRate();
                Service.instance.score_Success();
                break;

            case ENUMBTNVALUE.BTN_8:
                break;
        }
    }

    void OnTabBtnsClick( GameObject go )
    {
        CUIButton temp_Script = go.GetComponent<CUIButton>();
        // The tab highlight and visible page update first, then the text is refilled for the three
        // tab values.
        this.controlCColorEffect(temp_Script.m_BtnValue);
        switch (temp_Script.m_BtnValue)
        {
            case ENUMBTNVALUE.BTN_5:
            case ENUMBTNVALUE.BTN_6:
            case ENUMBTNVALUE.BTN_7:
                this.fillText();
                break;
        }
    }

    //========背景声音
    public void soundBgEnd()
    {
        // Flips the stored background-music state. "open" becomes "close", shows the off overlay
        // and sets the volume to 0; any other value becomes "open" with volume 1.
        if (getState("PNM_BgSoundKey", "open", string.Empty))
        {
            soundBg_guan.SetActive(true);
            SoundManager.setCurrMusicVolume(0);
            PlayerPrefs.SetString("PNM_BgSoundKey","close");
        }
        else
        {
            soundBg_guan.SetActive(false);
            SoundManager.setCurrMusicVolume(1);
            PlayerPrefs.SetString("PNM_BgSoundKey", "open");
        }

    }
    //==============音效
    public void soundEffectEnd()
    {
        if (getState("PNM_SoundEffectKey", "open", string.Empty))
        {
            soundEffect_guan.SetActive(true);
            PlayerPrefs.SetString("PNM_SoundEffectKey", "close");
        }
        else
        {
            soundEffect_guan.SetActive(false);
            PlayerPrefs.SetString("PNM_SoundEffectKey", "open");
        }
        // This runs after the new effect state is stored, whichever way it was flipped.
        SoundManager.setSoundEffectOpenState();
    }

    //==============弹出通知
    public void TongZhiEnd()
    {
        // Only the pref and the overlay change for notifications; no other system is told here.
        if (getState("PNM_TongZhiKey", "open", string.Empty))
        {
            tongZhi_guan.SetActive(true);
            PlayerPrefs.SetString("PNM_TongZhiKey", "close");
        }
        else
        {
            tongZhi_guan.SetActive(false);
            PlayerPrefs.SetString("PNM_TongZhiKey", "open");
        }

    }
    void setVector(Transform obj, bool isOpen)
    {
        // The tween is reset before its from/to are changed, and the knob is moved to the current
        // state's position at once so no stale tween position remains.
        TweenPosition a = obj.GetComponent<TweenPosition>();
        a.ResetToBeginning();
        if (isOpen)
        {//表示是 开
            a.from = vectorKai;
            a.to = vectorGuan;
            obj.transform.localPosition = vectorKai;
        }
        else
        {
            a.from = vectorGuan;
            a.to = vectorKai;
            obj.transform.localPosition = vectorGuan;
        }

    }

    /// <summary>
    /// 取出按钮的开或者关的状态
    /// </summary>
    /// <param name="key">root</param>
    /// <param name="value">root的值</param>
    /// <returns></returns>
    bool getState(string key, string value, string nullValue)
    {
        // A switch reads as open when the stored string equals value or equals nullValue; any
        // other string, such as "close", reads as off.
        return PlayerPrefs.GetString(key).Equals(value) || PlayerPrefs.GetString(key).Equals(nullValue) ? true : false;
    }
    
    //替换到上层界面
    private void PopupWindowInStack()
    {
        if (null == CWindowManager.PopWindow())
        {
            Logcat.LogError("get null from stack");
            CWindowManager.EnableWindow(ENUMWINDOWID.Win_ChooseLevel, this.gameObject);
        }
    }

    /// <summary>
    /// Checks only the tab whose button value equals value and shows the matching page. A value
    /// other than BTN_5, BTN_6 or BTN_7 unchecks all tabs and hides all three pages.
    /// </summary>
    private void controlCColorEffect( ENUMBTNVALUE value )
    {
        for (int i = 0; i < btnsCount; i++)
        {
            this.m_ChkBtns[i].value = this.m_TabBtns[i].m_BtnValue == value;
        }
        this.setting.gameObject.SetActive( value == ENUMBTNVALUE.BTN_5 );
        this.help.gameObject.SetActive( value == ENUMBTNVALUE.BTN_6 );
        this.about.gameObject.SetActive( value == ENUMBTNVALUE.BTN_7 );
    }

}
