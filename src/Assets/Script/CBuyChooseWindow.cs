/*
 * Two-option purchase dialog. SetPriceInfo writes two prices onto the buttons and stores one
 * callback, and that callback receives the value of whichever button is pressed.
 */
using UnityEngine;

public class CBuyChooseWindow : CWindow
{
	public UILabel m_Title;
	public CUIButton[] m_Btns;
	
	public delegate void dgtOnBuyBtnClicked(ENUMBTNVALUE btnvalue);
	private event dgtOnBuyBtnClicked m_OnBtnClickEvt;

	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return false;
		}
		
		
		return true;
	}
	
	public override bool OnDisableWindow (ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return false;
		}
		
		return true;
	}
	
	void Start ()
	{
		ListenBtnsClick(m_Btns);
	}
	
	protected override void OnBtnsClick(GameObject go)
	{
		CUIButton btn = go.GetComponent<CUIButton>();
		
		// With no callback set, a press does nothing.
		if(m_OnBtnClickEvt != null)
		    m_OnBtnClickEvt(btn.m_BtnValue);
	}
	
	public void SetPriceInfo(int useOnePrice, int beOwnedPrice, dgtOnBuyBtnClicked callback)
	{
		// m_Btns needs at least two entries: the first shows the use-once price and the second the
		// owned price.
		m_Btns[0].SetText(useOnePrice.ToString());
		m_Btns[1].SetText(beOwnedPrice.ToString());
		// Replaces any earlier callback rather than adding to it.
		m_OnBtnClickEvt = callback;
	}
}
