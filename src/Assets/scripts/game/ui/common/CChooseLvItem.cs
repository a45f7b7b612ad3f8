/*
 * One stage entry in the level-choice list. InitData fills it from a player stage record and the
 * stage table, and a click makes it the current stage and opens the leaderboard for it.
 */
using System;
using UnityEngine;

public class CChooseLvItem : MonoBehaviour
{

    public GameObject m_LockedUI;
    public GameObject m_UnlockedUI;
    public BoxCollider m_Collider;
    public UILabel m_LvNameLabel;
    public UILabel m_ScoreLabel;
    public UISprite m_FocusSprite;
    public UISprite m_bgSprite;
    public Color m_FocusColor = new Color(153, 255, 51, 255);
    public Color m_NormalColor;
    public UISlider m_StarBar;
    Vo_Stage _stage;
    private Vo_EntyStage m_Vo;

    public Vo_EntyStage mp_Vo
    {
        get { return m_Vo; }
    }

    public void InitData(Vo_EntyStage theVo, string nRecentLv)
    {
        m_Vo = theVo;
        _stage = Service.instance.f_getStage(m_Vo.stageId);
        m_LvNameLabel.text = _stage.stageName;
        // 小数点处理
        m_ScoreLabel.text = Math.Round(m_Vo.scoreMax).ToString();
        m_FocusSprite.color = nRecentLv.Equals(m_Vo.stageId) ? m_FocusColor : m_NormalColor;
        // Three stars fill the bar; two stars give 2/3, about 0.67.
        m_StarBar.sliderValue = m_Vo.star * 1.0f / 3;

        // 是否解锁了
        m_LockedUI.SetActive(!m_Vo.unlock);
        // Locked stages lose their collider so they cannot be clicked.
        m_Collider.enabled = m_Vo.unlock;
    }

    private void OnClick()
    {
        //设置玩里玩的关卡
        Vo_CallBackChange voCallBack = Service.instance.st_setPlayerRStage(m_Vo.stageId);

        //跳转到排行榜
        CWindowManager.DisableWindow(ENUMWINDOWID.Win_ChooseLevel, gameObject);
        CFriendsTopListWindow win = CWindowManager.EnableWindow(ENUMWINDOWID.Win_FriendTopList, gameObject) as CFriendsTopListWindow;

        //设置排行榜的当前 关卡
        win.initParam(m_Vo.stageId);
    }
}
