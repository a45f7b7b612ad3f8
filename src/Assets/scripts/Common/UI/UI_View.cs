/*
 * Abstract base for panels whose opening and closing go through subclass hooks. When a hook
 * returns true, the panel is also registered with or removed from UIManger_Base. openPanel and
 * closePanel call onOpen or onClose first and only then register or unregister, and closePanel
 * then runs the onClosed hook. closePanelAndUnReg acts only on the current panel.
 */
using UnityEngine;

public abstract class UI_View:MonoBehaviour
{
	public abstract void showPanel();
	public abstract void hidePanel();
	public abstract void reflush(object obj);
	protected abstract bool onOpen(UI_View aim);
	protected abstract bool onClose(UI_View aim,UI_View trigger);
	
	public  bool openPanel()
	{
		// Opening the panel that is already current returns false without calling onOpen.
		if(UIManger_Base.getCurrPanel()!= this)
		{
			bool tback = this.onOpen(this);
			if(tback)
			{
				UIManger_Base.regPanel(this);
			}
			return tback;
		}
		return false;
	}
	
	public  bool closePanel(UI_View trigger)
	{
		// A false result from onClose leaves the panel registered and skips onClosed.
		bool tback = this.onClose(this,trigger);
		if(tback)
		{
			UIManger_Base.unRegPanel(this);
			this.onClosed(this,trigger);
		}
		return tback;
	}
	
	public bool closePanelAndUnReg()
	{
		// Passes a null trigger to onClose and does not run onClosed afterwards.
		if(UIManger_Base.getCurrPanel()== this)
		{
			bool tback = this.onClose(this,null);
			if(tback)
			{
				UIManger_Base.unRegPanelAndHide(this);
			}
			return tback;
		}
		return false;
	}

	/// <summary>
	/// Empty by default; it runs only after a successful closePanel.
	/// </summary>
	protected virtual void onClosed(UI_View aim,UI_View trigger)
	{
	}

}
