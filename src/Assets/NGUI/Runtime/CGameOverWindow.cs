/*
 * Shows the end-of-run result window. On creation it reads the run result from the game's playing
 * parameters and fills either the win or the lose panel. Both paths record top-list data, and the
 * win path also builds a role model preview, with an optional vehicle. Button clicks either change
 * the game state, open other windows, or start a share coroutine that captures a screenshot, waits
 * a frame and passes the file path on. m_Won must be set before show_Win runs, because
 * SetModelView reads it.
 */
using System.Collections;
using UnityEngine;

public class CGameOverWindow : CWindow
{
    public CGameOverInfoView_Win m_WonView;

    public CGameOverInfoView_Lose m_LostView;

	public	CUIButton[]		 btns;
    /// <summary>
    /// Result snapshot taken from the playing parameters on each creation; show_Win, show_Lose and
    /// OnStartAinDone all read from it.
    /// </summary>
    private Vo_CallBackChange cb;
    /// <summary>
    /// Outcome of the current result; SetModelView chooses the victory or fail animation from it.
    /// </summary>
    private bool m_Won;

    /// <summary>
    /// Screenshot file name. The share coroutines rebuild the full path by hand as
    /// persistentDataPath + "/pnm.png", so both must change together.
    /// </summary>
    private const string png = "pnm.png";

    #region 模型处理
    public Transform m_ModelContainer;
    /// <summary>
    /// Node the models are re-parented under; its Y rotation is set per layout in SetModelView.
    /// </summary>
    public Transform m_Scale;

    public GameObject m_RoleModel;
    public GameObject m_CarrierModel;
    /// <summary>
    /// Bubble buttons whose labels show the role's score bonus and the vehicle's bonus.
    /// </summary>
    public CUIButton  m_RolePoPo;
    public CUIButton  m_CarrierPoPo;
    #endregion

    public GameObject shareObj;

    #region override
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        // Both panels are hidden first, so only the one chosen below ends up visible.
        Reset();
        this.cb = CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying;
        // Assigned before show_Win, because show_Win calls SetModelView, which reads m_Won.
        m_Won = isWin(this.cb);
        if (m_Won)
        {
            this.show_Win(this.cb.voPlayerInfo, this.cb.result);
            SoundManager.PlaySound("A5");
	       
        }
        else
        {
            this.show_Lose(this.cb.voPlayerInfo,cb.result);
        }
    	shareObj.SetActive(true);		
        return true;
    }

    public void Reset()
    {
       m_WonView.gameObject.SetActive(false);
       m_LostView.gameObject.SetActive(false);

    }

    private static bool isWin(Vo_CallBackChange cb)
    {
        return cb.result.victory;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        //reset tween
        TweenPosition[] tweeners = this.gameObject.GetComponentsInChildren<TweenPosition>();
        // Rewinds each child position tween and re-enables it, so the slide-in plays from its
        // start the next time the window opens.
        foreach (var v in tweeners)
        {
            v.ResetToBeginning();
            v.enabled = true;
        }

        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return true;
    }
    #endregion override
    // Use this for initialization
    void Start()
    {
        // Registers the buttons in btns for click handling the first time this component runs.
        ListenBtnsClick(btns);

        Analysisor.sendEvt("Event_GameOverWindow_Open");
    }

    void OnStartAinDone()
    {
        // The light tween on the win panel starts only when a result with a current role ID
        // exists; the localized text fill runs in every case.
        if (cb != null && cb.result != null && cb.result.currRId != null)
        {
            TweenScale tweenS = m_WonView.m_light.GetComponent<TweenScale>();
            tweenS.enabled = true;
        }

        GetComponent<Beh_FillText4NGUI_Local>().fillTextNow();
    }
    protected override void OnBtnsClick(GameObject go)
    {
        CUIButton btn = go.GetComponent<CUIButton>();
        switch (btn.m_BtnValue)
        {
            case ENUMBTNVALUE.BTN_1:
                // Replay: notifies the service, returns to the pre-start state, closes the friend
                // top list and opens the player info main window.
                Service.instance.td_BattlesAgain();
                CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart, gameObject);
                CWindowManager.DisableWindow(ENUMWINDOWID.Win_FriendTopList, gameObject);
                CWindowManager.EnableWindow(ENUMWINDOWID.Win_PlayerInfoMain, gameObject);
                break;
             
            case ENUMBTNVALUE.BTN_2:
                CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart, gameObject);
                break;
    
            case ENUMBTNVALUE.BTN_3:
			 	// Closes this window, then opens the role window on page 0. BTN_4 opens the same
			 	// page without closing this window, and BTN_5 opens page 1.
			 	CWindowManager.DisableWindow(m_WindowID, gameObject);
			    CRoleBottomWindow roleBtmWd1 = (CRoleBottomWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_RoleBottomWindow, gameObject);
                roleBtmWd1.mp_CurtWindowIndex =0;
                break;
            case ENUMBTNVALUE.BTN_4:
                CRoleBottomWindow roleBtmWd3 = (CRoleBottomWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_RoleBottomWindow, gameObject);
                roleBtmWd3.mp_CurtWindowIndex = 0;
                break;
            case ENUMBTNVALUE.BTN_5:
                CRoleBottomWindow roleBtmWd2 = (CRoleBottomWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_RoleBottomWindow, gameObject);
                 roleBtmWd2.mp_CurtWindowIndex =1;
                 break;
             case ENUMBTNVALUE.BTN_6:
                CWindowManager.DisableWindow(ENUMWINDOWID.Win_GameOver, gameObject);
				// The store window is opened and then told to open with the BTN_3 value and no
				// extra argument.
				CStoreMainWindow store = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, gameObject);
				store.open(ENUMBTNVALUE.BTN_3, null);
				break;
		    case ENUMBTNVALUE.BTN_7:
		
                // BTN_7 and BTN_8 differ only in the social type string passed to share and in the
                // analytics event sent.
                StartCoroutine(this.share("SOCIALTYPE_WEIBO"));

                Analysisor.sendEvt("Event_GameOverWindow_XinLangShare");
				break;
            case ENUMBTNVALUE.BTN_8:

                StartCoroutine(this.share("SOCIALTYPE_WEIXIN"));
                Analysisor.sendEvt("Event_GameOverWindow_WeiXinShare");
				break;



        }
    }

    private IEnumerator share(string shareName)
    {
        // Unity takes the capture at the end of the frame, so the coroutine yields one frame
        // before it hands the file path on.
        Application.CaptureScreenshot(png);

        yield return null;

        string path = Application.persistentDataPath + "/pnm.png";
        Social_pnm.getInstance().share(shareName, path);
    }

    IEnumerator shareSina()
    {
        Application.CaptureScreenshot(png);

        yield return null;

        string path = Application.persistentDataPath + "/pnm.png";

        // The share text arrives through a callback; the lambda captures path, so the Sina share
        // uses this screenshot.
        Social_Android.loadTop4GetShareString("SOCIALTYPE_WEIBO", (string mes) =>
          {
              ShareController.Instance.ShareSina(mes, path);

          });
    }

    IEnumerator OauthCoroutine()
    {
        Application.CaptureScreenshot(png);

        yield return null;

        string path = Application.persistentDataPath + "/pnm.png";
        ShareController.Instance.SetImgPath(path);
    }

    void shareWeiXin()
    {
        // Uses a bundled icon from streaming assets instead of a screenshot.
        string path = Application.streamingAssetsPath + "/Icon-145.png";

        Social_Android.loadTop4GetShareString("SOCIALTYPE_WEIXIN", (string mes) =>
        {
            ShareController.Instance.ShareWeiXin(mes, path);
        });
    }
    #region 胜利失败界面设定
    private void show_Win(Vo_PlayerInfo pinfo, Vo_TemporaryData vtd)
    {
        // Looks up the run's role ID in the player's owned roles and casts the entry to
        // Vo_EntyRole; its level feeds both the top-list record and the level title.
        Vo_EntyRole voER = (Vo_EntyRole)pinfo.ownRolesH[vtd.currRId];

        // Stores a top-list entry (level, player, score, stage) together with a Vo_TopData built
        // from the service's player info, the run data and the time from Control_VIP.
        Vo_Top<Vo_TopData>.setData(new Vo_Top<Vo_TopData>()
        {
            lv = voER.level,
            playerId = pinfo.playerId,
            playerName = pinfo.palyerName,
            score = vtd.score,
            topID = vtd.currStageId
        }, new Vo_TopData(Service.instance.p_getPlayerInfo().voPlayerInfo, vtd,Control_VIP.getDateTimeR()));

        string levelTitle = Service.instance.f_getLevelConfig(voER.level).name;
        // The character name comes from pinfo.currRoleId, while the level comes from the role at
        // vtd.currRId.
        string charName = Service.instance.f_getRole(pinfo.currRoleId).name;
        m_WonView.show(vtd.score, vtd.batterMax, vtd.gold, vtd.star, levelTitle,charName);

        showView(m_WonView);

        SetModelView(vtd);
    }
    private static void showView(CGameOverInfoView_Win theView)
    {
        // The submitted-result number is set only when a submitted record exists; otherwise the
        // panel keeps its current value.
        if (CGame.instance.m_PlayingParams.mp_VoSubmited != null)
        {
            theView.setNxNumber(CGame.instance.m_PlayingParams.mp_VoSubmited.getNxNumber());
        }
    }

    private void show_Lose(Vo_PlayerInfo pinfo, Vo_TemporaryData vtd)
    {
        Vo_EntyRole voER = (Vo_EntyRole)pinfo.ownRolesH[vtd.currRId];
        string levelTitle = Service.instance.f_getLevelConfig(voER.level).name;
        // The lose panel gets vtd.batter where the win panel gets vtd.batterMax, and it gets the
        // player name instead of a character name.
        m_LostView.show(vtd.score, vtd.batter, vtd.gold, levelTitle, pinfo.palyerName);

        Vo_Top<Vo_TopData>.setData(new Vo_Top<Vo_TopData>()
        {
            lv = voER.level,
            playerId = pinfo.playerId,
            playerName = pinfo.palyerName,
            score = vtd.score,
            topID = vtd.currStageId
        }, new Vo_TopData(Service.instance.p_getPlayerInfo().voPlayerInfo, vtd,Control_VIP.getDateTimeR()));

        showView(m_WonView);
    }
    #endregion 胜利失败界面设定

    #region 模型处理
    private void adjustModel(Transform tModel, Transform pScale)
    {
        // Re-parents the model under the scale node, moves it to layer 8, resets its local scale
        // to 1 and turns it 180 degrees about Y; callers set the position afterwards.
        tModel.parent = pScale;
        NGUITools.SetLayer(tModel.gameObject, 8);
        tModel.localScale = new Vector3(1, 1, 1);
        tModel.localRotation = Quaternion.Euler(0, 180f, 0);
    }
    private void SetModelView(Vo_TemporaryData vtd)
    {
        // Destroys the models from a previous showing, so repeated openings do not stack models.
        DestroyObject(this.m_RoleModel);
        DestroyObject(this.m_CarrierModel);
        //实例化角色
		m_RoleModel = CModelManager.instance.GetModel(vtd.currRId,m_ModelContainer.gameObject);
        adjustModel(m_RoleModel.transform,m_Scale);
        PlayerAnimation animation = m_RoleModel.GetComponent<PlayerAnimation>();
        // The score bonus is truncated to int for display; for example, 12.7 shows as 12.
        m_RolePoPo.m_Label.text = string.Format(StrLoader.instance.getString("OpenBox_S4"),(int)vtd.scoreAddition); //角色加分
        m_CarrierPoPo.gameObject.SetActive(vtd.usedVehicles);

        // The vehicle bubble was shown or hidden just above by the same flag that chooses between
        // the mounted layout and the standing layout.
        if (vtd.usedVehicles)
        {
            animation.OnVictory();
            int goldAdd = (int)vtd.goldAddition_v;
            // With a positive gold bonus, for example 3.9 truncated to 3, the bubble shows the
            // amount and the gold text. At 0 or below, the amount label is hidden and the
            // score-boost text is shown.
            if (goldAdd > 0)
            {
                m_CarrierPoPo.m_Label.gameObject.SetActive(true);
                m_CarrierPoPo.m_Label.text = string.Format(StrLoader.instance.getString("OpenBox_S4") ,(int)vtd.goldAddition_v);
                m_CarrierPoPo.m_Label2.text = StrLoader.instance.getString("GameOverWin_S2");//座驾获得的金币
            }
            else
            {
                m_CarrierPoPo.m_Label.gameObject.SetActive(false);
                m_CarrierPoPo.m_Label2.text = StrLoader.instance.getString("GameOverWin_S2_1");//座驾提升%s%%得分
            }

           m_CarrierModel = CModelManager.instance.GetModel(vtd.currVId,m_ModelContainer.gameObject);
            adjustModel(m_CarrierModel.transform, m_Scale);
            // The vehicle is placed at the container origin first, and the role is then moved to
            // the vehicle's mount point in world space, so this order matters.
            m_CarrierModel.transform.localPosition = new Vector3(0, 0, 0);
            Mount mo = m_CarrierModel.GetComponent<Mount>();
            m_RoleModel.transform.position = mo.mountPoint.position;
            // The mount takes over the role's animation before its run animation starts; the scale
            // node is turned 30 degrees for this layout and back to 0 without a vehicle.
            mo.InitializeAnimations(animation);
            mo.OnRun();
            m_Scale.localRotation = Quaternion.Euler(0, 30, 0);
        }
        else
        {
            m_RoleModel.transform.localPosition = new Vector3(0, 0, 0);
            // Without a vehicle, the role stands at the origin and plays victory or fail according
            // to m_Won.
            if (m_Won)
            {
                animation.OnVictory();
            }
            else
            {
                Analysisor.sendEvt("Event_Bug_GameOverFail");
				animation.OnFail();
            }
            m_Scale.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }
    #endregion 模型处理
}
