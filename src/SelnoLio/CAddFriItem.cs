/*
 * Sets up a panel of social sharing buttons together with a hint about the reward for binding an
 * account. Start shows the Weibo button, hides the invite button, wires the click handlers, then
 * sets a callback on Social_OSCB_Impl.instance.done and asks whether Weibo is authorized. A reply
 * of "1" switches the text to an already-bound message and hides the reward hints; any other reply
 * shows the reward. Because done is one shared slot, the phone button puts its own callback there
 * before querying Tel authorization, so whichever query ran last receives the reply.
 */
using System;
using UnityEngine;
using PCSDK;

public class CAddFriItem : MonoBehaviour {

    private const string png = "pnm.png";
    public UILabel txt_share_1, txt_share_2, txt_addFr;
    public CUIButton m_btn_sina, m_btn_phone;
    public UISprite gem;
    public GameObject m_btn_360Invite;
    private Social_pnm social;
    public Transform panel;
    void setPlatform()
    {
        m_btn_360Invite.gameObject.SetActive(false);
        m_btn_sina.gameObject.SetActive(true);
        txt_addFr.gameObject.SetActive(true);
        panel.gameObject.SetActive(true);
    }

	void Start () {
        setPlatform();
        social = Social_pnm.getInstance();
		initEvtBtn();
        txt_share_1.color = Color.yellow;
        txt_share_2.color = Color.yellow;
        // The callback is set before Sns_isOauth is called, so a reply delivered during that call
        // is still handled.
        if (Service.instance != null)
        {
            Social_OSCB_Impl.instance.done = delegate(string isOauth)
            {
                if (isOauth.Equals("1"))
                {
                    txt_addFr.text = StrLoader.instance.getString("Share_S4");
                    txt_share_1.gameObject.SetActive(false);
                    txt_share_2.gameObject.SetActive(false);
                    gem.gameObject.SetActive(false);
                }
                else
                {
                    showRewards();
                }
            };
            
            Social_pnm.getInstance().Sns_isOauth("SOCIALTYPE_WEIBO");
         }
	}
	/// <summary>
	/// Each handler is attached only if the listener has none yet, so running this again does not
	/// replace existing handlers.
	/// </summary>
	private void initEvtBtn() {
		
		UIEventListener lis = try2AddUIEventListener(m_btn_sina.gameObject);
		if(lis.onClick==null){
			lis.onClick = delegate(GameObject go) {
            Social_pnm.getInstance().share("SOCIALTYPE_WEIBO", null);
			};
		}
        lis = try2AddUIEventListener(m_btn_phone.gameObject);
        if (lis.onClick == null)
        {
            lis.onClick = delegate(GameObject go)
            {
                // If Tel is authorized, this shares through Tel; otherwise it opens contact
                // binding and records an analytics event.
                Social_OSCB_Impl.instance.done = delegate(string isOauth)
                {
                    if (isOauth.Equals("1"))
                    {
                        Logcat.LogError("share");
                        Social_pnm.getInstance().share("SOCIALTYPE_Tel", null);
                    }
                    else
                    {
                        social.open_Tel();
                        Analysisor.sendEvt("Event_BangDingLianXiRen_Start");
                    }
                };
            
                Social_pnm.getInstance().Sns_isOauth("SOCIALTYPE_Tel");
            };
        }
        lis = try2AddUIEventListener(m_btn_360Invite);
        if (lis.onClick == null)
        {
            lis.onClick = delegate(GameObject go)
            {
                Social_pnm.getInstance().Sns_Invite();
            };
        }
	}
    private UIEventListener try2AddUIEventListener(GameObject go)
    {

        // Reuses the object's UIEventListener when present and adds one otherwise.
        UIEventListener lis = go.GetComponent<UIEventListener>();
        if (lis == null)
        {
            lis = go.AddComponent<UIEventListener>();
        }
        return lis;
    }

    /// <summary>
    /// Looks up the Weibo binding reward and inserts its count into the OpenBox_S4 format string.
    /// Only the reward ids DJ_13 and DJ_12 get an icon; any other id hides the icon and both hint
    /// labels.
    /// </summary>
    private void showRewards() {
        Vo_SocialRewards vo = Service.instance.RewardsInfo("binding", "SOCIALTYPE_WEIBO");
        string str = StrLoader.instance.getString("OpenBox_S4");
        str = string.Format(str, vo.rewardNum.ToString());
        txt_share_2.text = str;
        if (vo.rewardId.Equals("DJ_13"))
        {
            gem.spriteName = "baoshi";
        }
        else if (vo.rewardId.Equals("DJ_12"))
        {
            gem.spriteName = "DJ_12";
        }
        else {
            gem.gameObject.SetActive(false);
            txt_share_1.gameObject.SetActive(false);
            txt_share_2.gameObject.SetActive(false); 
        }
    }
    
    public void reflush()
    {
    }
    void Update()
    {
    }
}
