/*
 * Novice reward window: on creation it lists up to three rewards from the service and pre-fills
 * the name input with the player's current name. Each frame the confirm button is enabled only
 * while the input holds text. Confirming submits the name, and the window closes only when the
 * service reports no errors.
 */
using UnityEngine;

public class CGuideReward : CWindow {
	
	public	CUIButton		m_RewardBtn;
	public	CUIButton[]		jiangPin;
	public	UIInput			input;

	#region override
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive )
	{
		if (!base.OnCreateWindow(theEunmWindowID, gObjSender,callBackAfterActive))
		{
			return false;
		}
		fillText();
		refresh ();
		
		return true;
	}
	public override bool OnDisableWindow( ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive )
	{
		if( !base.OnDisableWindow(theEunmWindowID, gObjSender,callBackAfterActive ))
		{
			return false;
		}
		
		return true;
	}

	#endregion override

	void refresh()
	{
		//reset
		for (int i= 0; i < 3; i ++)
		{
			jiangPin[i].gameObject.SetActive(false);
		}
		
		Vo_CallBackChange cal = Service.instance.nr_getNoviceReward();
		if (cal.error.Count == 0)
		{
			System.Collections.Generic.List<Vo_Reward> rewards = cal.noviceRewardList;
			if (rewards != null && rewards.Count > 0)
			{
                for (int r = 0; r < rewards.Count; r++)
                {
                    string id = rewards[r].rwObjId;

                    jiangPin[r].m_Sprite.spriteName = id;
                    // IDs containing "ZJ_" use a fixed localized label; any other ID is looked up
                    // as an item name.
                    string str1 = rewards[r].rwObjId.Contains("ZJ_")
                                      ? StrLoader.instance.getString("CGuideRewardWindow_S1")
                                      : Service.instance.f_getItem(id).itemName;
                    jiangPin[r].m_Label.text = str1;
                    // The count is shown with a plus sign; for example, 5 becomes "+5".
                    jiangPin[r].m_Label2.text = string.Format("+{0}", rewards[r].rwCount);
                    jiangPin[r].gameObject.SetActive(true);
                }
			}
				
			// The name is pre-filled and focused only when the reward call returns no errors.
			input.text = cal.voPlayerInfo.palyerName;
			input.selected = true;
		}
	}
	
	#region mono
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(m_RewardBtn.gameObject).onClick = OnStartBtnClick;
	}
	
	//// Update is called once per frame
	void Update () 
	{
		if (input.text != null)
		{
			// An empty input greys out the button, disables its collider and swaps its text; any
			// text restores all three.
			if (input.text.Length < 1)	// 字符串长度大于0，按钮才可用。
			{
				setStartBtn(false);
			}
			else if (input.text.Length > 0)
			{
				setStartBtn(true);
			}
		}
	}
	
	
	
	void setStartBtn(bool val)
	{
		Color c = val ? Color.white : Color.grey;
		m_RewardBtn.m_Sprite.color = c;
		m_RewardBtn.m_Label.color = c;
		(m_RewardBtn.GetComponent<BoxCollider>()).enabled = val;
		m_RewardBtn.SetText(val
			? StrLoader.instance.getString("GuideRewardWindow_S3")
			: StrLoader.instance.getString("GuideRewardWindow_S3_1") );
	}
	
	
	void OnStartBtnClick(GameObject go)
	{
		setName();
	}
	
	void setName()
	{
        Vo_CallBackChange call = Service.instance.p_setName(input.text);
        // The window closes only when setting the name succeeds; the analytics event below is sent
        // on success or failure.
        if(call.error.Count == 0){
            Social_pnm.getInstance().Sns_ChangeName(Service.instance.p_getPlayerBasic().voPlayerInfo.palyerName);
            CWindowManager.DisableWindow(m_WindowID, gameObject);
        }
		
		Analysisor.sendEvt("Event_CGuideWindow_Over");
	}
	#endregion mono
	
}
