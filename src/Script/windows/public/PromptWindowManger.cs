/*
 * Opens the error alert window for an error ID. If the player answers yes, it opens the store on
 * the page picked by the public method used: BTN_1 for gold shortfalls, BTN_2 for gems and needed
 * purchases.
 */
using UnityEngine;

/// <summary>
/// 条件不足的提示：金币/宝石不够或需先购买时弹出提示框，玩家选“是”就打开商店的充值页
/// </summary>
public class PromptWindowManger
{
	public static void showCPromptWindow_needGold(string errID, GameObject sender)
	{
		showCPromptWindow(errID, sender, ENUMBTNVALUE.BTN_1);
	}

	public static void showCPromptWindow_needGem(string errID, GameObject sender)
	{
		showCPromptWindow(errID, sender, ENUMBTNVALUE.BTN_2);
	}

	public static void showCPromptWindow_needBuy(string errID)
	{
		showCPromptWindow(errID, null, ENUMBTNVALUE.BTN_2);
	}

	static void showCPromptWindow(string errID, GameObject sender, ENUMBTNVALUE storePage)
	{
		CErrorAlertWindow win = (CErrorAlertWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_ErrorAlert, sender);
		// Any answer other than YES does nothing here.
		win.SetAlertInfoByErrID(errID, delegate(ENUMBTNVALUE btnvalue) {
			if (btnvalue == ENUMBTNVALUE.YES) {
				CStoreMainWindow store = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, sender);
				store.open(storePage, null);
			}
		});
	}
}
