/*
 * On click, after an optional delay, closes each window listed in m_CloseWindowID and then opens
 * each one in m_OpenWindowID. Only the last close passes callbackAftercloseWindow, so the opening
 * happens when the window manager invokes that callback. With no close IDs, the opening runs
 * directly.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("RALLEZO/OpenWindowBtn")]
public class COpenOrCloseWindow : MonoBehaviour
{
    public ENUMWINDOWID[] m_CloseWindowID;
    public ENUMWINDOWID[] m_OpenWindowID;
    public float m_DelayOpen = 0.2f;

    public IEnumerator OnClick()
	{
        if (m_DelayOpen > 0)
        {
            yield return new WaitForSeconds(m_DelayOpen);
        }

        int nct = m_CloseWindowID.Length;
        if (nct > 0)
        {
            for (int i = 0; i < nct; i++)
            {
                if (i == nct - 1)
                {
                    CWindowManager.DisableWindow(m_CloseWindowID[i], gameObject, new CWindow.DgtOnWindowActive(callbackAftercloseWindow));
                }
                else
                {
                    CWindowManager.DisableWindow(m_CloseWindowID[i], gameObject, null);
                }
            }
        }
        else
        {
            // The false argument is unused, because the callback ignores winActive.
            callbackAftercloseWindow(false);

        }
    }
    void callbackAftercloseWindow(bool winActive)
    {
        int nct = m_OpenWindowID.Length;
        for (int i = 0; i < nct; i++)
        {
            CWindowManager.EnableWindow(m_OpenWindowID[i], gameObject);
        }
    }
}
