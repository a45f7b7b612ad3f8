/*
 * Waits for a score submission to finish before moving on to the celebrate window. Creating the
 * window hides the skip button and restarts a countdown; Update lowers it by frame time and shows
 * the button once it reaches zero. SubmitScore builds a leaderboard record, asks for the device
 * location and submits the record in the location callback. Success and failure both lead to
 * SubmitCompleted, which swaps this window for Win_Celebrate. Skipping completes at once and sets
 * m_IgnoreResult, so the late submit callback does nothing.
 */
using UnityEngine;

public class CSubmitScoreWindow : CWindow
{

    public GameObject m_JumpBtn;

    /// <summary>
    /// Set after a skip so a later submit callback returns early. It is cleared at the start of
    /// each SubmitScore.
    /// </summary>
    bool m_IgnoreResult = false;

    public float m_WaitTime = 3.0f;
    /// <summary>
    /// Seconds left before the skip button appears; reloaded from m_WaitTime on each create.
    /// </summary>
    float m_LastTime = 3.0f;

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID,
        GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        ResetWaitTime();
        return true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender,
        DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return true;
    }

    void Start()
    {
        UIEventListener.Get(m_JumpBtn).onClick = OnJumpBtnClick;
    }

    void ResetWaitTime()
    {
        m_LastTime = m_WaitTime;
        m_JumpBtn.SetActive(false);
    }

    void Update()
    {
        // Once the time has run out, the button is kept active and fillText runs on every frame.
        if (m_LastTime <= 0.0f)
        {
            m_JumpBtn.SetActive(true);
            fillText();
        }
        else
        {
            m_LastTime -= Time.deltaTime;
        }
    }

    public void SubmitScore(Vo_PlayerInfo pinfo, Vo_TemporaryData vtd)
    {
        m_IgnoreResult = false;
        // Novice runs are never submitted; they go straight through the skip path.
        if (vtd.noviceMode)
        {
            //不提交，直接进入庆祝界面
            SkipSubmit();
            return;
        }

        Vo_EntyRole vr = (Vo_EntyRole)pinfo.ownRolesH[vtd.currRId];


        Vo_Top<Vo_TopData> top = new Vo_Top<Vo_TopData>();

        top.lv = vr.level;
        top.playerId = pinfo.playerId;
        top.playerName = pinfo.palyerName;
        top.male = pinfo.man.ToString();
        // The score is rounded to a whole number, e.g. 1234.6 becomes 1235.
        top.score = Mathf.RoundToInt(vtd.score);
        top.topID = vtd.currStageId;

        Vo_Top<Vo_TopData>.setData(top, new Vo_TopData(Service.instance.p_getPlayerInfo().voPlayerInfo, vtd,Control_VIP.getDateTimeR()));

        Vo_LevelConfig vel = Service.instance.f_getLevelConfig(vr.level);
        string areaName = vel.name;
        Location_OSCB_Impl.GetLocation_Done getLocDone = delegate(Vo_Location loc)
        {
            // A missing location is replaced by (0, 0) so the submission still goes ahead.
            if (loc == null)
            {
                loc = new Vo_Location(0, 0);
            }
            Top_Loader<Vo_TopData>.instance.submit(top, loc,
            delegate(Vo_RR_Submited<Vo_TopData> rr)
            {

                // The result is saved even when rr is null; only the warning log needs a value.
                CGame.instance.m_PlayingParams.SaveSubmitResult(rr);
                if (rr != null)
                {
                    Logcat.LogWarning(JsonTooles.write(rr));

                }
                SubmitCompleted();
            },
            delegate()
            {
                Logcat.LogError("提交失败？？？？？？？？？？？？？？？？？？？");
                SubmitCompleted();
            });
        };
        // The callback is stored on the shared location instance before the request, so only the
        // most recent assignment receives the answer.
        Location_OSCB_Impl.instance.getLocDone = getLocDone;
        Social_pnm.getInstance().getLocation();
    }
    void SubmitCompleted()
    {
        if (m_IgnoreResult)
        {
            return;
        }

        CWindowManager.DisableWindow(this.m_WindowID, this.gameObject);
        CWindowManager.EnableWindow(ENUMWINDOWID.Win_Celebrate, this.gameObject);
    }


    private void OnJumpBtnClick(GameObject go)
    {
        SkipSubmit();
    }

    void SkipSubmit()
    {
        // Completion runs before the flag is set, so this call still swaps windows while the later
        // submit callback is ignored.
        SubmitCompleted();
        m_IgnoreResult = true;
    }

    void OnDisable()
    {
        this.StopAllCoroutines();
    }
}
