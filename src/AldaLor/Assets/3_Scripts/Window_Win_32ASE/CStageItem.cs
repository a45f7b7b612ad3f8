/*
 * Holds one stage page's widget references and hands them to a CFriendsTopListWindow through
 * copy2root. After that, the window works on this page's grids, buttons and list centering.
 * copy2root also wires the settings button and shows either m_Hat or m_Hudiejie, depending on the
 * player's man flag. Refresh writes the stage name and shows the step buttons that DragType
 * allows.
 */
using UnityEngine;

public class CStageItem : MonoBehaviour {
    public Vo_EntyStage entyStage;
    public Vo_Stage stage;
    public int indexInArray = 0;
    public UIToggle[] m_tabBtns = null;
    public UIGrid m_grid_Tops = null;
    public UIGrid m_grid_Friends = null;
    public UIGrid m_grid_Location = null;
    public UIPanel m_DragPanel = null;
    public CUIButton m_Btn_retry = null;
    public UIScrollBar bar = null;
    public UISprite m_Icon_wait = null;

    public UICenterOnChild m_CenterOnChild_topList = null;
    public UICenterOnChild m_CenterOnChild_friendList = null;
    public UICenterOnChild m_CenterOnChild_locationList = null;

    public const string DragType_OnlyNext = "DragType_HasNext";
    public const string DragType_OnlyPer = "DragType_HasPer";
    public const string DragType_NextAndPer = "DragType_NextAndPer";
    public const string DragType_OnlyOne = "DragType_OnlyOne";
    /// <summary>
    /// Refresh compares this by string value, and any value other than the three it checks shows
    /// both buttons.
    /// </summary>
    public string DragType = DragType_NextAndPer;
    public UILabel m_txt_lable;
    public UILabel m_txt_BangLable;
    public static string onLineStr = null;//在线人数
    public CUIButton[] btns = null;
    public CUIButton onLineNumber;
    public GameObject dingWeiBtn;
    public CVIPBtn m_VIPBtn = null;
    public GameObject m_VIPLine = null;
    public CUIButton m_LuckBtn = null;

    public GameObject m_SettingBtn = null;

    public UISprite m_Hudiejie = null;
    public UISprite m_Hat = null;

    /// <summary>
    /// m_VIPBtn and m_LuckBtn must be assigned, because their gameObject is read here. Exactly one
    /// of m_Hat and m_Hudiejie ends up active: m_Hat when man is true, m_Hudiejie when it is false.
    /// </summary>
    public void copy2root(CFriendsTopListWindow ftl)
    {
        ftl.m_tabBtns = m_tabBtns;
        ftl.m_grid_Tops = m_grid_Tops;
        ftl.m_grid_Friends = m_grid_Friends;
        ftl.m_grid_Loacation = m_grid_Location;
        ftl.m_top_dragPanel = m_DragPanel;
        ftl.m_Btn_retry = m_Btn_retry;
        ftl.bar = bar;
        ftl.m_Icon_wait = m_Icon_wait;
        ftl.onLineNumber = onLineNumber;
        ftl.dingWeiBtn = dingWeiBtn;
        ftl.m_VIPBtn = m_VIPBtn.gameObject;
        ftl.m_LuckBtn = m_LuckBtn.gameObject;

        ftl.m_CenterOnChild_topList = m_CenterOnChild_topList;
        ftl.m_CenterOnChild_friendList = m_CenterOnChild_friendList;
        ftl.m_CenterOnChild_locationList = m_CenterOnChild_locationList;

        // Assigning onClick replaces any earlier handler, so calling copy2root again still opens
        // Win_Setting only once per click.
        UIEventListener.Get(m_SettingBtn).onClick = delegate(GameObject go)
        {
            CWindowManager.EnableWindow(ENUMWINDOWID.Win_Setting,base.gameObject);
        };
        m_Hudiejie.gameObject.SetActive(!Service.instance.p_getPlayerBasic().voPlayerInfo.man);
        m_Hat.gameObject.SetActive(Service.instance.p_getPlayerBasic().voPlayerInfo.man);
    }

    /// <summary>
    /// btns needs at least two entries. OnlyNext shows only btns[0], OnlyPer shows only btns[1],
    /// OnlyOne shows neither, and any other value shows both.
    /// </summary>
    public void Refresh()
    {
        m_txt_lable.text = stage.stageName;

        if (DragType == CStageItem.DragType_OnlyNext)
        {
            btns[0].gameObject.SetActive(true);
            btns[1].gameObject.SetActive(false);
        }
        else if (DragType == CStageItem.DragType_OnlyPer)
        {
            btns[0].gameObject.SetActive(false);
            btns[1].gameObject.SetActive(true);
        }
        else if (DragType == CStageItem.DragType_OnlyOne)
        {
            btns[0].gameObject.SetActive(false);
            btns[1].gameObject.SetActive(false);
        }
        else
        {
            btns[0].gameObject.SetActive(true);
            btns[1].gameObject.SetActive(true);
        }
    }
}
