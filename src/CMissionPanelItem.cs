/*
 * One task row. initData shows the empty view for null; otherwise it shows the task's icon, name
 * and reward count (tr_count 5 shows "x5"), plus the claim button only when the task is finished.
 * Claiming opens the reward result window, calls task_TaskNAward, and then refreshes the
 * player-info mission panel and the top-right window so both reflect the award.
 */
using UnityEngine;

public class CMissionPanelItem : MonoBehaviour
{
    /// <summary>
    /// 这个类的内部命名 类型未定义成接口以及枚举的很大原因是为了方便查询按钮绑定到哪个事件上
    /// </summary>
    public GameObject newIcon;
    public UISprite icon;
    public UILabel name;
    public GameObject m_StateBtn1;
    public GameObject m_StateBtn2;
    public UILabel mRewardNum;
    private Vo_TaskN m_TaskVo;

    public GameObject mHaveDataView;
    public GameObject m_NonDataView;
    public void initData( Vo_TaskN vo )
    {
        if ( vo == null )
        {
            mHaveDataView.SetActive(false);
            m_NonDataView.SetActive(true);
            return;
        }

        mHaveDataView.SetActive(true);
        m_NonDataView.SetActive(false);

        m_TaskVo = vo;

        icon.spriteName = vo.tr_objId;
        name.text = vo.t_name;
        mRewardNum.text = "x" + vo.tr_count.ToString();
        if ( vo.finish )  //完成任务
        {
            m_StateBtn1.SetActive( true );
            m_StateBtn2.SetActive( false );
            // The handler is assigned rather than added, so calling initData again on this row
            // replaces the earlier claim handler instead of stacking a second one.
            UIEventListener.Get(m_StateBtn1).onClick = delegate(GameObject go){
                CRewardResultWindow window = CWindowManager.EnableWindow( ENUMWINDOWID.Win_RewardResult, this.gameObject ) as CRewardResultWindow;
                window.showDataFromTask(m_TaskVo);
                Service.instance.task_TaskNAward(vo.id);
                var temp = CWindowManager.GetWindow(ENUMWINDOWID.Win_PlayerInfoMain) as CPlayerInfoMainWindow;
                temp.mMissionPanel.SetData();
                var topRight = CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight) as CTopRightWindow;
                topRight.RefreshWindow();
            };
        }
        else
        {
            m_StateBtn1.SetActive(false);
            m_StateBtn2.SetActive(true);
        }
    }
    private static Color sClr1 = new Color(0x36/255.0f, 0x9f/255.0f, 0xd9/255.0f);
    private static Color sClr2 = new Color(0xff/255.0f, 0x5e/255.0f, 0x20/255.0f);
   
}
