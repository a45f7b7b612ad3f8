/*
 * Fills one row of a friends leaderboard from a Vo_Top<Vo_TopData> record. data2GameObj sets the
 * name, title, face tint, stars, combo count, rank badge and row background, while reflushData
 * chooses the score text and loads either a downloaded avatar or a default male or female texture.
 * The detail record is parsed lazily by getItemTData and cached, so m_itemData must be assigned
 * first. SetViewNull switches between empty and filled layouts and makes clicks on empty rows do
 * nothing.
 */
using System;
using UnityEngine;
using PCSDK;

public class CFriendsTopItem : MonoBehaviour {

    #region 成员变量
    public UnityEngine.Color m_bgColor;

    public Vo_Top<Vo_TopData> m_itemData;
    /// <summary>
    /// Parsed detail record. Once set, it is reused even if m_itemData is later replaced.
    /// </summary>
    private Vo_TopData m_itemTData;
	public UILabel m_txt_Score, m_LastWeekScore;
    public UILabel m_txt_Name,m_txt_ChengHao;
    public UISprite m_icon_Rank;

    public Transform m_icon_Face; 
    public UILabel m_txt_Rank;
    public UISprite m_bg_Item;
    public UISprite m_bg_Face;
	public UISprite m_Touxiang;
    public GameObject[] stars = new GameObject[3];
    /// <summary>
    /// 连击数
    /// </summary>
	public UILabel lianJi;
    public  CWindow m_ParentWindow;
	public bool isMe;
    public Transform m_panel_stars;
    /// <summary>
    /// Row background sprites for the local player's row, for ranks below 4, and for all other
    /// rows.
    /// </summary>
    private static string clrMe = "paihangbang_02",
                            clrTop3 = "paihangbang_01",
                            clrOther3 = "paihangbang_03";
    public static Color manC = new Color(126.0f / 255, 235.0f / 255, 1),
                        womanC = new Color(1, 166.0f / 255, 233.0f / 255);
    public Texture2D m_TxuMaleFemale;
    public GameObject m_Null, m_NotNull;
    private bool m_IsNullItem = false;
    public UISprite m_VIPIcon;
    #endregion

    public Vo_TopData getItemTData() {
        try
        {
            if (m_itemTData == null)
            {
                // A parse failure is logged and a fresh default record is returned without caching
                // it, so the next call tries to parse again.
                m_itemTData = Vo_Top<Vo_TopData>.getData(m_itemData);
            }
        }
        catch(Exception e){
			Debug.LogError(e);
			return new Vo_TopData();
		}
		return m_itemTData;
    }

    public void SetViewNull(bool isNull)
    {
        m_Null.SetActive(isNull);
        m_NotNull.SetActive(!isNull);
        m_IsNullItem = isNull;
    }

    public void data2GameObj(string playerID) {
		if(m_itemData!=null){
            // The stars panel is hidden when topID is "0".
            m_panel_stars.gameObject.SetActive(m_itemData.topID != "0");
            isMe = m_itemData.playerId == playerID;

            string strMe = Service.instance.p_getPlayerBasic().voPlayerInfo.palyerName;
            string strLv = Service.instance.f_getLevelConfig(m_itemData.lv).name;

            reflushData();

            // The locally stored name is used only for the player's own row, and only when the
            // record has no icon URL.
            m_txt_Name.text = (isMe && string.IsNullOrEmpty(m_itemData.icon)) ? strMe : m_itemData.playerName;

            m_txt_ChengHao.text = strLv;

            // bool.Parse throws on any text other than true or false. A null male value gives the
            // womanC tint.
            m_bg_Face.color = (m_itemData.male != null && bool.Parse(m_itemData.male) ) ? manC : womanC;
            // All stars are cleared first, so a record without jsonData shows none.
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].SetActive(false);
            }
            if (m_itemData.jsonData != null)
            {
                Vo_TopData tData = getItemTData();
                lianJi.text = string.Format("{0}",tData.batterMax);
                // For example, star = 2 lights stars 0 and 1, and the next loop turns off star 2.
                for (int i = 0; i < tData.star; i++)
                {
                    stars[i].SetActive(true);
                }
                for (int i = tData.star; i < stars.Length; i++)
                {
                    stars[i].SetActive(false);
                }
            }
            // reflushIndex has to run first because it supplies the rank that reflushColor uses.
            int index=reflushIndex();
            reflushColor(index);
        }

    }

    private void reflushColor(int index)
    {
        // Because the test is only index < 4, ranks 0 and below also get clrTop3.
        if (isMe)
        {
            m_bg_Item.spriteName = clrMe;
        }
        else if (index<4)
        {
            m_bg_Item.spriteName = clrTop3;
        }
        else
        {
            m_bg_Item.spriteName = clrOther3;
        }
    }

    private int reflushIndex() {
        int index = m_itemData.index;
        // For example, index 5 with score 0 shows no rank, index 2 with score 10 shows sprite
        // "icon_9_2", and index 12 shows formatted text.
        if (index < 1||m_itemData.score<1)
        {
            m_icon_Rank.gameObject.SetActive(false);
            m_txt_Rank.gameObject.SetActive(false);
        }
        else if (index < 4&&index>0)
        {
            m_icon_Rank.gameObject.SetActive(true);
            m_txt_Rank.gameObject.SetActive(false);
            m_icon_Rank.spriteName = string.Format("icon_9_{0}", index);
        }
        else
        {
            m_icon_Rank.gameObject.SetActive(false);
            m_txt_Rank.gameObject.SetActive(true);
            m_txt_Rank.text = getRankStr(index);
        }
        return index;
    }

    private string getRankStr(int index)
    {
        return StrLoader.instance.FormatLargeNumber(index);
    }
	
    private void reflushData(){
        ShowScore(m_itemData);
        // An avatar is downloaded only for rows with a positive score. Zero-score rows always get
        // the default texture.
        if (m_itemData.score > 0)
        {
            if (!string.IsNullOrEmpty(m_itemData.icon))
            {
                // The image is cached under playerId + ".png". The callback starts the loader only
                // if the row is still active, because Unity cannot start a coroutine on an
                // inactive object.
                PicDler.instance.DlWithCache(m_itemData.icon, m_itemData.playerId + ".png", delegate(WWW www)
                {
                    try
                    {
                       
                        if ( gameObject.activeInHierarchy && gameObject != null)
                        {


                            StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_icon_Face, www.texture, new Vector2(56, 56), false));
                        }
                    }
                    catch (Exception e)
                    {
                        Logcat.Log(e.Message);
                    }
                });
            }
            else
            {
                if (gameObject.activeInHierarchy && gameObject != null)
                {
                    ShowIconWithNoPic(m_itemData);
                }
            }
        }
        else
        {
            if (gameObject.activeInHierarchy && gameObject != null)
            {
                ShowIconWithNoPic(m_itemData);
            }
        }

        
    }

    private void ShowIconWithNoPic(Vo_Top<Vo_TopData> theVoData)
    {
        // A true male flag picks the male texture. Otherwise the player's own row follows the
        // local profile's man flag, and any other row gets the female texture.
        if (theVoData.male != null && bool.Parse(theVoData.male))
        {
           m_TxuMaleFemale = CGame.instance.m_Txu_Male;
        }
        else if (theVoData.playerId == Service.instance.p_getPlayerBasic().voPlayerInfo.playerId)
        {
            if (Service.instance.p_getPlayerBasic().voPlayerInfo.man)
            {
                m_TxuMaleFemale = CGame.instance.m_Txu_Male;
            }
            else
            {
                m_TxuMaleFemale = CGame.instance.m_Txu_Female;
            }
        }
        else
        {
            m_TxuMaleFemale = CGame.instance.m_Txu_Female;
        }

        StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_icon_Face, m_TxuMaleFemale, new Vector2(56, 56), false));
    }

    private void ShowScore(Vo_Top<Vo_TopData> theVoData) 
    {
      
        // The VIP icon is optional and is shown only when nIsVIP > 0.
        if (null != m_VIPIcon)
        {
            m_VIPIcon.gameObject.SetActive(getItemTData().nIsVIP > 0);
        }
        
        // Current score takes priority. If it is zero, last week's score is shown with the CFTI_S2
        // prefix. If both are zero, the CFTI_S1 placeholder is shown.
        if (theVoData.score > 0)
        {
            m_LastWeekScore.gameObject.SetActive(false);
            m_txt_Score.gameObject.SetActive(true);
			m_txt_Score.text = theVoData.score.ToString();
        }
        else if (theVoData.scoreLastWeek > 0)
        {
            m_LastWeekScore.gameObject.SetActive(true);
            m_txt_Score.gameObject.SetActive(false);
            m_LastWeekScore.text = StrLoader.instance.getString("CFTI_S2") + theVoData.scoreLastWeek.ToString();
        }
        else
        {
            m_LastWeekScore.gameObject.SetActive(false);
            m_txt_Score.gameObject.SetActive(true);
            m_txt_Score.text = StrLoader.instance.getString("CFTI_S1");
        }
	}
	
	
    private void OnClick() {
        if (m_IsNullItem)
        {
            return;
        }
        // The exact type is compared, so a subclass of CFriendsTopListWindow does not receive the
        // click.
        if (m_ParentWindow != null && typeof(CFriendsTopListWindow).Equals(m_ParentWindow.GetType())) { 
            ((CFriendsTopListWindow)m_ParentWindow).OnFriendItemClick(this);
        }
    }
    /// <summary>
    /// Stops pending avatar loads so they don't write into a destroyed row.
    /// </summary>
    void OnDestroy()
    {
        StopAllCoroutines();
    }
    /// <summary>
    /// Disabling the row also cancels its loads. Data has to be set again to restart them.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
    }
}
