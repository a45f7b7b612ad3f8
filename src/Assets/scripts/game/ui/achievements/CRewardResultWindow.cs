/*
 * Fills up to three reward slots of a result popup and closes it from its single button.
 * showDataFromActivty lays out an activity's reward list and picks each name from the vehicle or
 * the item table by id prefix. showDataFromTask shows one task reward in the first slot. Start
 * wires the button so that a click disables this window by its own id.
 */
using System;
using UnityEngine;

/// <summary>
/// 奖品 结果窗口
/// </summary>
public class CRewardResultWindow : CWindow
{

    public CUIButton m_RewardBtn;
    public CUIButton[] jiangPin;

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return true;
    }

	// Use this for initialization
	void Start () {
        UIEventListener.Get(m_RewardBtn.gameObject).onClick = OnStartBtnClick;
	}

    /// <summary>
    /// Hides all three slots first, then turns on one slot per reward in list order, so reward i
    /// lands in slot i and any unused slot stays hidden.
    /// </summary>
    public void showDataFromActivty(Vo_Activity vo)
    {
        for (int i = 0; i < 3; i++)
		{
            jiangPin[i].gameObject.SetActive(false);
		}
        for (int i = 0; i < vo.aRewards.Count; i++)
        {
            jiangPin[i].gameObject.SetActive(true);
            CUIButton cb = jiangPin[i];
            Vo_AReward vo_areward = vo.aRewards[i];
            string s_objId =vo_areward.ar_objId;
            // Only the sprite uses the substitute name; the name lookups below still test and pass
            // the original id.
            if (s_objId == "DJ_12") s_objId = "store_2";
            cb.m_Sprite.spriteName = s_objId;
            string str = string.Empty;
            // Ids containing ZJ_ take the vehicle name and ids containing DJ_ the item name; any
            // other id leaves the label empty.
            if (vo_areward.ar_objId.Contains("ZJ_"))
            {
                str = Service.instance.f_getVehicle(vo_areward.ar_objId).name;
            }
            else if (vo_areward.ar_objId.Contains("DJ_"))
            {
                str = Service.instance.f_getItem(vo_areward.ar_objId).itemName;
            }
            cb.m_Label.text = str;
            // A positive count shows as, say, "+5"; a count of zero or less shows "+?".
            cb.m_Label2.text = vo_areward.ar_num > 0 ? string.Format("+{0}",vo_areward.ar_num) : "+?";
        }
    }
    public void showDataFromTask(Vo_TaskN vo)
    {
        jiangPin[1].gameObject.SetActive(false);
        jiangPin[2].gameObject.SetActive(false);
        jiangPin[0].gameObject.SetActive(true);

        jiangPin[0].m_Sprite.spriteName = vo.tr_objId.ToString();
        jiangPin[0].m_Label.text = Service.instance.f_getItem(vo.tr_objId).itemName;
        // The task count is shown as a bare number, with no plus sign as in the activity layout.
        jiangPin[0].m_Label2.text = vo.tr_count.ToString();
    }

    void OnStartBtnClick(GameObject go)
    {
        CWindowManager.DisableWindow(m_WindowID, gameObject);
    }
}
