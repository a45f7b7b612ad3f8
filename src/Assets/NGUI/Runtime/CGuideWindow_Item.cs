/*
 * Item guide window that pauses the game to explain an item. canShow decides from the item ID and
 * collision type whether a guide applies. showItemGuide fills the model or icon view, rebinds the
 * close button and sets timeScale to 0, and hideItemGuide restores timeScale to 1 and closes the
 * window. lz_showed records, in PlayerPrefs as well, that the LZ_ guide has been shown.
 */
using System;
using UnityEngine;

public class CGuideWindow_Item : CWindow
{
	public	CRoleModelWindow	item_modelWin;
	public  UILabel		item_txt_name;
	public  UILabel		item_txt_content;
	public	CUIButton	item_btn_Close;
	public	UITexture	icon_sprite;

	/// <summary>
	/// Shared across instances; reloaded from PlayerPrefs each time the window is created.
	/// </summary>
	static bool lz_showed = false;

	#region override
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive )
	{
		if (!base.OnCreateWindow(theEunmWindowID, gObjSender,callBackAfterActive))
		{
			return false;
		}
		fillText();
		lz_showed = PlayerPrefs.GetInt("lz_showed", 0) == 1;
		return true;
	}
	public override bool OnDisableWindow( ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive )
	{
		if( !base.OnDisableWindow(theEunmWindowID, gObjSender,callBackAfterActive ))
		{
			return false;
		}

		return false;
	}
	#endregion override
	
	public static void try2Show(string itemID, string collisionDegree)
	{
		Logcat.Log("[try2Show] " + itemID);
	}
	/// <summary>
	/// 新客户端无 itemId 后的修改
	/// </summary>
	/// <param name="itemID"></param>
	/// <param name="collisionDegree"></param>
	/// <returns></returns>
	public static bool canShow(string itemID, string collisionDegree)
	{
		// A fixed set of DJ_ IDs always qualifies. An LZ_ ID qualifies only on a "Flip" collision,
		// and only while the LZ guide has not yet been shown.
		bool canshow = itemID == "DJ_3" ;
		canshow = canshow || itemID == "DJ_4";
		canshow = canshow || itemID == "DJ_8";
		canshow = canshow || itemID == "DJ_9";
		canshow = canshow || itemID == "DJ_10";
		canshow = canshow || itemID == "DJ_11";
		canshow = canshow || itemID == "DJ_13";
		canshow = canshow || itemID == "DJ_14";
		canshow = canshow || itemID == "DJ_22";
		canshow = canshow || itemID == "DJ_7";
		canshow = canshow || (itemID.Contains("LZ_") && (collisionDegree == "Flip") && (!lz_showed));
		return canshow;
	}

	private void showItemGuide( string itemID)
	{
		Logcat.Log("[showItemGuide] " + itemID);
		Vector3 s = new Vector3(1.0f, 1.0f, 1.0f);
		Vo_Item item = Service.instance.f_getItem(itemID);
		if (item != null)
		{
			AdjustmentModelWindow(itemID, s);
			item_txt_name.text = string.Format(StrLoader.instance.getString("GuideItemWindow_S0"), (item.itemName));
			item_txt_content.text = item.des;
			icon_sprite.gameObject.SetActive(false);
		}
		else
		{
			lz_showed = true;
			PlayerPrefs.SetInt("lz_showed", 1);
			item_modelWin.gameObject.SetActive(false);
			icon_sprite.gameObject.SetActive(true);
			item_txt_name.text = StrLoader.instance.getString("GuideItemWindow_S1");
			item_txt_content.text = StrLoader.instance.getString("GuideItemWindow_S2");
		}
		// Replaces the close button's listener, so the click goes to hideItemGuide.
		Destroy( item_btn_Close.GetComponent<UIEventListener>());
		UIEventListener _uiel = item_btn_Close.gameObject.AddComponent<UIEventListener>();
		_uiel.onClick = hideItemGuide;
        
        //停止游戏世界运行
        Time.timeScale = 0;
	}

	public void hideItemGuide( GameObject obj)
    {
        //重新开始游戏时间轴
		Time.timeScale = 1;	
		
		CWindowManager.DisableWindow( ENUMWINDOWID.Win_GuideWindowItem, obj);
	}
		
	private void AdjustmentModelWindow( string id,Vector3 ls)
	{
		item_modelWin.gameObject.SetActive(true);
		item_modelWin.SetModel(id,true,ls);
		item_modelWin.spin(new Vector3(0,0.1f,0));
	}
}
