/*
 * On each enable, shows the button's tip sprite only when the service reports a tip for the
 * current friend count.
 */
using UnityEngine;

public class CHuoDongEntryBtn : MonoBehaviour
{
	public	CUIButton	m_Btn;
	

	void OnEnable()
	{
		UpdateView();
	}
	
	public void UpdateView()
	{
		m_Btn.m_Sprite.gameObject.SetActive(Service.instance.act_showTip(CFriendsTopListWindow.s_FriendCount));
	}
}
