/*
 * Keeps a static panel stack in a list; regPanel moves an already listed panel to the top instead
 * of adding it twice.
 */
using System.Collections.Generic;

//面板栈:最上面的是当前面板
public class UIManger_Base
{
	private static List<UI_View> panels = new List<UI_View>();

	public static UI_View getCurrPanel()
	{
		return panels.Count > 0 ? panels[panels.Count - 1] : null;
	}

	//压到最上面并显示
	public static void regPanel(UI_View v)
	{
		panels.Remove(v);
		panels.Add(v);
		v.showPanel();
	}

	public static void unRegPanel(UI_View v)
	{
		// The panel stays visible.
		panels.Remove(v);
	}

	public static void unRegPanelAndHide(UI_View v)
	{
		panels.Remove(v);
		v.hidePanel();
	}
}
