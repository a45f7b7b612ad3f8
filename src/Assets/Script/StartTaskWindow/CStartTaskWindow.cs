/*
 * Task window shown at the start of play. When it is created, it immediately switches the game
 * state to PlayStart with itself as sender. Clicks on its buttons are routed by ListenBtnsClick,
 * registered in Start, to OnBtnsClick, where BTN_1 makes the same state change.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class CStartTaskWindow : CWindow
{
    public CUIButton[] m_Btns;			//左侧按钮

    public GameObject itemPrefab;
    public UIGrid grid;
    private List<GameObject> itemList = new List<GameObject>();
    float during = 2.0f;
    /// <summary>
    /// 当父类创建窗口的时候调用此方法  1
    /// </summary>
    /// <param name="theEunmWindowID">  窗口的ID </param>
    /// <param name="gObjSender">   调用这个窗口的对象 </param>
    /// <param name="callBackAfterActive">  窗口激活后 执行的回调 </param>
    /// <returns></returns>
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID
        , GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        // The state change happens only after the base class accepts the window; a rejected create
        // returns false without starting play.
        CGame.instance.ChangeGameState(EnumGameState.PlayStart, this.gameObject);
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
    // Use this for initialization
    void Start()
    {
        // Start registers the click listeners, so OnBtnsClick receives nothing until Unity has run
        // Start on this object.
        ListenBtnsClick(this.m_Btns);
    }

    IEnumerator delayStart()
    {
        yield return new WaitForSeconds(during);
        CGame.instance.ChangeGameState(EnumGameState.PlayStart, this.gameObject);
    }

    private void initData()
    {
        NGUIToolsExt.clearList(itemList);
        Vo_CallBackList alltasks = Service.instance.p_getPlayerInfo();

        fillText();

        grid.repositionNow = true;
    }

    /// <summary>
    /// 所有按钮的点击回调
    /// </summary>
    /// <param name="go">按钮的gameObject</param>
    /// 
    protected override void OnBtnsClick(GameObject go)
    {
        CUIButton temp_Script = null;
        temp_Script = go.GetComponent<CUIButton>();

        switch (temp_Script.m_BtnValue)
        {
            case ENUMBTNVALUE.BTN_1:
                {
                    // BTN_1 makes the same PlayStart change as window creation, with this window
                    // as sender.
                    CGame.instance.ChangeGameState(EnumGameState.PlayStart, this.gameObject);
                }
                break;

            case ENUMBTNVALUE.BTN_2:
                {
                   
                }
                break;
            case ENUMBTNVALUE.BTN_3:
                {
                   
                }
                break;
            
        }
     
    }
}
