/*
 * Opens or closes a single window on click, depending on m_OpenElseClose. It first waits
 * m_DelayOpen seconds when that value is positive.
 */
using UnityEngine;
using System.Collections;

public class COpenWindowOnClick : MonoBehaviour
{
    public ENUMWINDOWID m_TargetWindowID;
    /// <summary>
    /// true:active window. false:close window
    /// </summary>
    public bool m_OpenElseClose;
    public float m_DelayOpen = 0.2f;

	public IEnumerator OnClick()
	{
        if (m_DelayOpen > 0)
        {
            yield return new WaitForSeconds(m_DelayOpen);
        }
        
        if (m_OpenElseClose)
        {
            CWindowManager.EnableWindow(m_TargetWindowID, gameObject);
        }
        else
        {
            CWindowManager.DisableWindow(m_TargetWindowID, gameObject);
        }
	}
}
