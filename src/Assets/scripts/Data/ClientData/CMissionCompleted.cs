/*
 * Shows a short task alert: ShowMissionAlert enables the Win_TaskCompleted window, and InitData
 * fills the label with either a finished message or a progress message and then restarts the
 * position tween. The alpha tween is rewound at the same time. It only plays forward when the
 * public StartAlpha or Disappear is called.
 */
using UnityEngine;

public class CMissionCompleted : CWindow
{
    private float mTarget;
    private float mCurrent;
    public float appearSpeed = 10f;
    public UIPanel mPanel;
    public UILabel m_LblText;
    public TweenPosition m_TPos;
    public TweenAlpha m_TAlpha;

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        SoundManager.PlaySound("A14");

        return false;
    }
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        return false;
    }


    /// <summary>
    /// theVo must not be null. When finish is true, format S1 gets only the task name. Otherwise S2
    /// gets the name, current progress and target value, so progress 3 of a target of 5 passes 3
    /// and 5.
    /// </summary>
    public void InitData(Vo_TaskN theVo)
    {
        if (theVo.finish)
        {
            m_LblText.text = string.Format(StrLoader.instance.getString("CMisCpt_S1"), theVo.t_name);
        }
        else
        {
            m_LblText.text = string.Format(StrLoader.instance.getString("CMisCpt_S2"), theVo.t_name,theVo.currProgress, theVo.t_taskValue);
        }
        StartOffset();
    }
    void StartOffset()
    {
        m_TAlpha.ResetToBeginning();
        m_TPos.ResetToBeginning();
        m_TPos.PlayForward();
    }

    public void StartAlpha()
    {
       m_TAlpha.PlayForward();
    }
    /// <summary>
    /// The window is disabled first, and then the fade replays from its start.
    /// </summary>
    public void Disappear()
    {
        CWindowManager.DisableWindow(m_WindowID, gameObject);
        m_TAlpha.ResetToBeginning();
        m_TAlpha.PlayForward();
    }

    public static void ShowMissionAlert(Vo_TaskN theVo)
    {
        if (theVo != null)
        {
            // The window registered under Win_TaskCompleted must carry this component, or the cast
            // gives null before InitData.
            CMissionCompleted _TargetPrefab = CWindowManager.EnableWindow(ENUMWINDOWID.Win_TaskCompleted, null) as CMissionCompleted;
            _TargetPrefab.InitData(theVo);
        }
    }
}
