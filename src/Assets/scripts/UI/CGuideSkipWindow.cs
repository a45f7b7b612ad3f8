/*
 * Skip-guide window: BTN_1 restores a paused time scale, tells the playing parameters to skip the
 * guide, closes all windows and returns to the pre-start state. Other buttons do nothing.
 */
using UnityEngine;

public class CGuideSkipWindow : CWindow
{
	public	CUIButton[]		m_Btns;

	// Use this for initialization
	void Start () 
	{
		ListenBtnsClick(m_Btns,OnBtnsClick);
	}
	
	void OnBtnsClick(GameObject gO)
	{
		CUIButton _btn = gO.GetComponent<CUIButton>();
		if( _btn.m_BtnValue == ENUMBTNVALUE.BTN_1)
		{
			// Time may have been set to 0 by the item guide, so it is restored before the windows
			// close.
			if (Time.timeScale == 0)
			{
				Time.timeScale = 1;
			}
			CGame.instance.m_PlayingParams.OnSkipGuide();
			CWindowManager.DisableAllWindow(gameObject);
			CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart,gameObject);
		}
	}
}
