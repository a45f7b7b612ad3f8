/*
 * Shows one leaderboard entry in detail. A second class turns a sideways swipe into a stage
 * change. The window needs voData, aimTopId and aimPlayerId set before it is created.
 * OnCreateWindow then calls ShowDataToView, which fills the labels, loads the face picture,
 * requests the ranking text asynchronously and rebuilds the role model with an optional vehicle.
 * DragCtrlor4FTL tracks the first touch. Once the move is old enough and mostly horizontal, it
 * calls one stage step on its CFriendsTopListWindow.
 */
using UnityEngine;

/*
 * 排行榜的详细信息
 *  */
public class CTopScoreShowWindow : CWindow
{
    //玩家信息
    public UILabel m_playerSroce;
    public UILabel m_PlayerName;
    public UILabel m_RoleName;
    public UILabel m_RoleLv;
    //排名
    public UILabel m_RankingGlobal;
    public UILabel m_RankingHistory;
    public UILabel m_RankingFriends;
    //持有物
    public UILabel m_RoleCount;
    public UILabel m_CarrierCount;
    //最高分
    public UILabel m_TheBestScore;

    //模型展示
    public Transform m_ModelContainer;
    public Transform m_Scale;
    public GameObject m_RoleModel;
    public GameObject m_CarrierModel;
    //关闭按钮
    public GameObject m_CloseBtn;
    public GameObject m_LiuYanBtn;

    public Transform m_playerFace = null;

    /// <summary>
    /// aimPlayerId decides whether the message button appears, and it is the player used for the
    /// ranking load, the model lookup and the chat.
    /// </summary>
    public string aimTopId = null;
    public string aimPlayerId = null;

    public Vo_Top<Vo_TopData> voData = null;
    /// <summary>
    /// Data is shown only when the base window accepts the creation; otherwise this returns false
    /// without touching the view.
    /// </summary>
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        ShowDataToView();
        return true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return true;
    }


    private void showLuyanBtn()
    {
        // isMy is true for the local player's own id and also for a null or empty aimPlayerId.
        // Equals returns false for null, so the null case is caught by the later tests.
        bool isMy = Service.instance.p_getPlayerBasic().voPlayerInfo.playerId.Equals(aimPlayerId)
            || aimPlayerId == null
            || aimPlayerId.Length == 0;
        
        m_LiuYanBtn.SetActive(!isMy);

        fillText();
    }

	void Start () {
        UIEventListener.Get(m_CloseBtn).onClick = OnCloseBtnClick;
        UIEventListener.Get(m_LiuYanBtn).onClick = OnLiuYanBtnClick;
	}

    private void OnCloseBtnClick(GameObject go)
    {
        // If the window stack is empty after the pop, the game goes back to BeforeStart.
        CWindow nextWindow = CWindowManager.PopWindow();
        if (null == nextWindow)
        {
            CGame.instance.ChangeGameState(EnumGameState.BeforeStart, base.gameObject);
        }
    }

    private void OnLiuYanBtnClick(GameObject go)
    {
        // The chat opens only when there is a target id, and the new window is set up with
        // aimPlayerId.
        if (m_PlayerName.text != null && aimPlayerId != null)
        {
            CPrivateTalkWindow wd = CWindowManager.EnableWindow(ENUMWINDOWID.win_PrivateTalking, base.gameObject) as CPrivateTalkWindow;
            wd.initData(aimPlayerId);
            fillText();
        }
    }

    public void ShowDataToView()
   {
       // This local shadows the field. Later lines read this.voData for icon, male, name, score,
       // level and index, and read the local for the role, vehicle, counts and best score.
       Vo_TopData voData = Vo_Top<Vo_TopData>.getData(this.voData);
       
        showLuyanBtn();

        if (string.IsNullOrEmpty(this.voData.icon))
        {
            // male must parse as a Boolean string such as True or false; otherwise Parse throws a
            // FormatException.
            if (System.Boolean.Parse(this.voData.male))
            {
                StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_playerFace, CGame.instance.m_Txu_Male, false));
            }
            else
            {
                StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_playerFace, CGame.instance.m_Txu_Female, false));
            }
        }
        else
        {
            // The picture is cached under playerId.png and applied to m_playerFace when the
            // download callback runs.
            PicDler.instance.DlWithCache(this.voData.icon, this.voData.playerId + ".png", www =>
            {

                StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_playerFace, www.texture, false));
            });
        }
        m_PlayerName.text = this.voData.playerName;
        // The (int) cast drops any fraction rather than rounding.
        m_playerSroce.text = ((int)this.voData.score).ToString();
        Vo_Role vorole = Service.instance.f_getRole(voData.currRoleId);
        string format = StrLoader.instance.getString("RoleInfo_S11_1");
        format = string.Format(format, this.voData.lv);

        // The label is RoleInfo_S11_1 filled with lv, followed directly by the configured name for
        // that level.
        m_RoleLv.text = format + "" + Service.instance.f_getLevelConfig(this.voData.lv).name;
        m_RoleName.text = vorole.name;
        //读取排名
        Top_Loader_Impl tloader = (Top_Loader_Impl)Top_Loader<Vo_TopData>.instance;
        // The ranking arrives in a callback, so these labels can fill after the rest of the view.
        tloader.loadAimInfo(aimTopId, aimPlayerId, theRankingInfo =>
        {
            m_RankingGlobal.text = StrLoader.instance.FormatLargeNumber(theRankingInfo.top_all_Now);
            m_RankingHistory.text = StrLoader.instance.FormatLargeNumber(theRankingInfo.top_all_History);
            if (!string.IsNullOrEmpty(theRankingInfo.top_friend_Now))
            {
                // Read as rank/total: "3/25" fills TopScoreShow_S3_1 with 3 and 25. A null or
                // empty value leaves the friend label unchanged.
                string[] arr = theRankingInfo.top_friend_Now.Split('/');
                m_RankingFriends.text = string.Format(StrLoader.instance.getString("TopScoreShow_S3_1"), arr[0].ToString(), arr[1].ToString());
            }

        }
            , null);

        //持有物
        m_RoleCount.text = voData.roleNum.ToString();
        m_CarrierCount.text = voData.vehicleNum.ToString();
        //最高分
        m_TheBestScore.text = voData.stage_0_scoreMax.ToString();
        // Entries with index up to 30 take their look from Service.vp_vamouflage: 30 does, while
        // 31 uses voData directly.
        if (this.voData.index <= 30)
        {
            Vo_CallBackChange back = Service.instance.vp_vamouflage(aimPlayerId,voData.currRoleId, voData.currVehicleId) ;
            Vo_Vamouflage vf = back.vamouflage;
            SetModelView(vf);
        }
        else
        {
            SetModelView(voData);
        }
       
    }

    /// <summary>
    /// Replaces both shown models, and stops before any vehicle if the role model can't be made.
    /// With a vId, the vehicle sits at the container origin and the role is moved to its mountPoint
    /// before both animations start. Without one, the role sits at the origin.
    /// </summary>
    private void SetModelView(Vo_Vamouflage vf)
    {
        DestroyObject(m_RoleModel);
        DestroyObject(m_CarrierModel);

        m_RoleModel = CModelManager.instance.GetModel(vf.rId, m_ModelContainer.gameObject);
        if (null == m_RoleModel)
        {
            return;
        }
        adjustModel(m_RoleModel.transform, m_Scale);
        PlayerAnimation roleAnim = m_RoleModel.GetComponent<PlayerAnimation>();
        if (vf.vId != null)
        {
            m_CarrierModel = CModelManager.instance.GetModel(vf.vId, m_ModelContainer.gameObject);
            adjustModel(m_CarrierModel.transform, m_Scale);
            m_CarrierModel.transform.localPosition = Vector3.zero;
            Mount crr = m_CarrierModel.GetComponent<Mount>();
            m_RoleModel.transform.position = crr.mountPoint.position;
            crr.InitializeAnimations(roleAnim);
            crr.OnRun();
        }
        else
        {
            m_RoleModel.transform.localPosition = Vector3.zero;
        }
        roleAnim.OnRun();
    }
    /// <summary>
    /// Uses the same layout as the Vo_Vamouflage version, but here loadCurrVehicle and
    /// currVehicleId decide the vehicle.
    /// </summary>
    private void SetModelView(Vo_TopData voData)
    {
        DestroyObject(m_RoleModel);
        DestroyObject(m_CarrierModel);

        m_RoleModel = CModelManager.instance.GetModel(voData.currRoleId, m_ModelContainer.gameObject);
        adjustModel(m_RoleModel.transform, m_Scale);
        PlayerAnimation roleAnim = m_RoleModel.GetComponent<PlayerAnimation>();
        if (voData.loadCurrVehicle)
        {
            m_CarrierModel = CModelManager.instance.GetModel(voData.currVehicleId, m_ModelContainer.gameObject);
            adjustModel(m_CarrierModel.transform, m_Scale);
            m_CarrierModel.transform.localPosition = Vector3.zero;
            Mount crr = m_CarrierModel.GetComponent<Mount>();
            m_RoleModel.transform.position = crr.mountPoint.position;
            crr.InitializeAnimations(roleAnim);
            crr.OnRun();
        }
        else
        {
            m_RoleModel.transform.localPosition = Vector3.zero;
        }
        roleAnim.OnRun();
    }
    /// <summary>
    /// Parents the model under m_Scale, then sets layer 8, unit scale and a fixed rotation.
    /// </summary>
    private void adjustModel(Transform tModel, Transform pScale)
    {
        tModel.parent = pScale;
        NGUITools.SetLayer(tModel.gameObject, 8);
        tModel.localScale = Vector3.one;
        tModel.localRotation = new Quaternion(0, 180, 0, 0);
    }
}

/// <summary>
/// 拖拽检测器
/// </summary>
public class DragCtrlor4FTL : MonoBehaviour
{
    /// <summary>
    /// |x| must be at least m_k times |y|. With 1.2, a move of (-100, 50) counts because 100 ≥ 60,
    /// but (-50, 50) does not.
    /// </summary>
    public float m_k = 1.2f;
    /// <summary>
    /// tl.getLen must reach this value before a move is judged.
    /// </summary>
    public float m_tk = 0.25f;
    public CFriendsTopListWindow ftl;
    /// <summary>
    /// 记录各时间点的时间
    /// </summary>
    TimeLen tl;
    /// <summary>
    /// 本次操作跨度过大，此时不需要检测，等下次按下时再启用。
    /// </summary>
    bool isRun = false;
    void Start()
    {
        tl = new TimeLen();
    }

    /// <summary>
    /// 鼠标按下
    /// </summary>
    static Vector2 srcPos = Vector2.zero;

    void Update()
    {
        bool isMouse = false;
        if (Input.touchCount > 0 && !isMouse)
        {
            actionTouch();
        }
    }

    private void actionMouse()
    {
        if (Input.GetMouseButtonUp(0))
        {
            srcPos = Vector2.zero;//记录点清零
            isRun = false;//状态复位
        }
        if (Input.GetMouseButtonDown(0))
        {
            tl = new TimeLen();
            tl.mark(Time.time);
            srcPos = Input.mousePosition;//目标点置为玩家按下点
            isRun = true;//开启检测
        }
        if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0))
        {
            if (ftl != null && ftl.gameObject.activeSelf)
            {
                OnDrag(Input.mousePosition);
            }
        }
    }

    private void actionTouch()
    {
        // Only the first touch is tracked, and only while ftl is active. Ended resets the state,
        // Began records the start and restarts tl, and Moved is passed to OnDrag.
        UnityEngine.Touch touch = Input.GetTouch(0);
        if (ftl != null && ftl.gameObject.activeSelf)
        {
            if (touch.phase == TouchPhase.Ended)
            {
                srcPos = Vector2.zero;//记录点清零
                isRun = false;//状态复位
            }
            if (touch.phase == TouchPhase.Began)
            {
                tl = new TimeLen();
                tl.mark(Time.time);
                srcPos = Input.mousePosition;//目标点置为玩家按下点
                isRun = true;//开启检测
            }
            if (touch.phase == TouchPhase.Moved)
            {
                OnDrag(touch.position);
            }
        }
    }

    /// <summary>
    /// 拖拽方法
    /// </summary>
    /// <param name="currPos"></param>
    private void OnDrag(Vector2 currPos)
    {
        // Fires at most once per press, because isRun is cleared after a step. Negative x moves to
        // the next stage and positive x to the previous one. An x of exactly 0 clears isRun
        // without a step.
        if (isRun)
        {
            float currTime = tl.getLen(Time.time);
            if (currTime >= m_tk * 1)
            {
                Vector2 vCur = currPos - srcPos;//偏向量
                if (Mathf.Abs(vCur.x) >= Mathf.Abs(vCur.y) * m_k)
                {
                    //右划
                    if (vCur.x < 0)
                    {
                        onStageDragR();
                    }
                    //左划
                    else if (vCur.x > 0)
                    {
                        onStageDragL();
                    }
                    isRun = false;
                }
            }
        }
    }
    /// <summary>
    /// 左偏
    /// </summary>
    private void onStageDragL()
    {
        // Both handlers close the friend list box before stepping.
        Logcat.LogError("onStageDrag...........L");
        ftl.disableFriListBox();
        ftl.toPerStage();
    }
    /// <summary>
    /// 右偏
    /// </summary>
    private void onStageDragR()
    {
        Logcat.LogError("onStageDrag...........R");
        ftl.disableFriListBox();
        ftl.toNextStage();
    }
}
