/*
 * Top-left bar whose one handled button pops the most recently stacked window; when the window
 * stack is empty it falls back to the ReturnBeforeStart state. On creation it also attaches a
 * CYunItem component to each transform in m_yuns, once for the lifetime of this component.
 */
using System.Linq;
using UnityEngine;

public class CTopLeftWindow : CWindow {

    public CUIButton[] m_Btns;
    public Transform[] m_yuns;

    bool isInit_yun = false;
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive) {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive)) {
            return false;
        }
        ListenBtnsClick(m_Btns);
        yunRun();
        return false;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive) {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive)) {
            return false;
        }
        return false;
    }
    protected override void OnBtnsClick(GameObject go) {
        CUIButton cb = go.GetComponent<CUIButton>();
        if (null == cb) {
            return;
        }
        ENUMBTNVALUE btnvalue = cb.m_BtnValue;
        switch (btnvalue) {
            case ENUMBTNVALUE.BTN_1: {
                    //弹出最后入栈的界面
                    PopupWindowInStack();
                }
                break;
        }
    }

    /*
     * 这样把相关联（导致游戏状态改变）的窗口分层管理会发生一个问题：
     * 前面三局都是玩三局结束后玩家未操作等待超时后的跳转行为，
     * 当玩家执行操作后，这时游戏状态肯定改变，之前的状态已经退栈，
     * 将从入栈的EnumGameState，发现为空，代码进入异常分支
     */
    private void PopupWindowInStack() {
        // A null from PopWindow means nothing was stacked, so the error is logged and a game state
        // change takes the place of a window.
        if (null == CWindowManager.PopWindow())      //从弹出窗口栈中取出窗口对象
        {
            Logcat.LogError("get null from stack");
            CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart, this.gameObject);
        }
    }


    private void yunRun() {
        // The flag keeps repeated window creations from adding extra CYunItem components to the
        // same transforms.
        if (!isInit_yun) {
            foreach (Transform t in m_yuns) {
                t.gameObject.AddComponent<CYunItem>();
            }
            isInit_yun = true;
        }
    }
}
