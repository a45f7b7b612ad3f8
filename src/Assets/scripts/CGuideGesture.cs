/*
 * A single guide gesture panel. SetActive toggles the panel, restarts every collected tweener, and
 * on activation sends g_EvtStart to a PlayMaker FSM if one is attached. Start replaces m_Tweeners
 * with all UITweeners found on the object and its children.
 */
using UnityEngine;


public class CGuideGesture : MonoBehaviour 
{

	public TweenPosition	m_TweenPos;
	public UITweener[]		m_Tweeners;
	public UILabel			m_Label;
	

	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
		foreach(var tw in m_Tweeners)
		{
			tw.ResetToBeginning();
			tw.enabled = true;
		}
        if (active)
        {
            PlayMakerFSM fsm = gameObject.GetComponent<PlayMakerFSM>();
            if (null != fsm)
            {
                fsm.SendEvent("g_EvtStart");
            }
        }
	}

	/// <summary>
	/// 设定手势说明内容
	/// </summary>
	/// <param name="theStr"></param>
    public void SetText(string theStr)
    {
        m_Label.text = theStr;
    }
	
	#region mono
	void Start () 
	{
		m_Tweeners = gameObject.GetComponentsInChildren<UITweener>();
	}
	#endregion mono
	
}
