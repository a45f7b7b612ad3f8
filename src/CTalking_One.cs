/*
 * Fills one chat row, either the local player's bubble or the other party's bubble, with text, a
 * formatted timestamp, an avatar and a frame color chosen from the sender's male flag.
 * setPrivateData picks the side by comparing the sender id with the given id. setLiuYanData always
 * uses the other side, shows an unread badge when the count is positive, and registers a click
 * that opens the private talk window for that sender. Avatars come from the icon URL through
 * PicDler's cached download, or from CGame's default male or female texture when no URL is set.
 */
using System;
using UnityEngine;

public class CTalking_One : MonoBehaviour {

    public Transform m_other;
    public Transform m_my;
    public Transform m_numPanel;
    public Transform m_my_icon;
    public Transform m_other_icon;

    public UISprite m_my_kuang;
    public UISprite m_other_kuang;

    public UILabel m_mytext;

    public UILabel m_sendText;

    public UILabel m_myTime;
    public UILabel m_sendTime;

    public UILabel m_sendName;


    public UILabel m_UnReadnum; // 未读数量

    public GameObject m_other_btn; // 给某个人未读的按钮


    /// <summary>
    /// Frame color used when the male string parses to true; womanC is used otherwise, including
    /// when male is null.
    /// </summary>
    public static Color manC = new Color(0.49411765f, 0.92156863f, 1);
    public static Color womanC = new Color(1, 0.6509804f, 0.9137255f);
    
    void Start() {
    }
    /// <summary>
    /// Set by setLiuYanData so clickOther can open the private window for that sender; rows filled
    /// through setPrivateData leave it null.
    /// </summary>
    private Vo_Chat_MessageBoard_Info vo_cmi;
    // 点击执行
    void clickOther(GameObject go) {
        // The EnableWindow result is cast straight to CPrivateTalkWindow, and initData receives
        // the stored sender id.
        CPrivateTalkWindow cpw = (CPrivateTalkWindow)CWindowManager.EnableWindow(ENUMWINDOWID.win_PrivateTalking, base.gameObject);
        cpw.initData(vo_cmi.senderId);

    }
    // 私聊用的
    public void setPrivateData(Vo_Chat_MessageInfo vo, String myId) {
        // A null vo fills neither half. Equals is called on vo.who, so that field must be set.
        if (vo != null && vo.who.Equals(myId)) {
            setMyInfo(vo);
        }
        else if (vo != null) {
            setOtherInfo(vo);
        }
    }
    //把它当成 other 用
    private void setOtherInfo(Vo_Chat_MessageInfo vo) {
        m_other.gameObject.SetActive(true);
        m_sendText.text = vo.content;
        m_sendName.text = vo.name;
        m_sendTime.text = changeTime(vo.messTime);
        set_face(vo.ico, vo.who, m_other_icon, vo.male);
        // bool.Parse accepts only "true" or "false" in any letter case, with surrounding
        // whitespace; any other non-null text throws FormatException.
        if (vo.male != null && bool.Parse(vo.male)) {
            m_other_kuang.color = manC;
        }
        else {
            m_other_kuang.color = womanC;
        }
    }
    private void setMyInfo(Vo_Chat_MessageInfo vo) {
        m_my.gameObject.SetActive(true);
        m_mytext.text = vo.content;
        m_myTime.text = changeTime(vo.messTime);
        set_face(vo.ico, vo.who, m_my_icon, vo.male);
        if (vo.male != null && bool.Parse(vo.male)) {
            m_my_kuang.color = manC;
        }
        else {
            m_my_kuang.color = womanC;
        }

    }

    public void setLiuYanData(Vo_Chat_MessageBoard_Info vo) {
        // The handler is added with +=, so each call on the same row adds another subscription,
        // and one click then opens the window once per call.
        UIEventListener.Get(this.gameObject).onClick += clickOther;
        setOtherInfo(vo);
        vo_cmi = vo;
    }

    private void setOtherInfo(Vo_Chat_MessageBoard_Info vo) {
        m_other.gameObject.SetActive(true);
        m_sendText.text = vo.lastMess;
        m_sendName.text = vo.senderName;
        set_face(vo.senderIco, vo.senderId, m_other_icon, vo.male);
        m_sendTime.text = changeTime(vo.lastMessTime);
       
        setOtherColor(vo);

        // This method only ever turns the badge on; zero or a negative count leaves the panel as
        // it was.
        if (vo.unread > 0) {
            m_numPanel.gameObject.SetActive(true);
            m_UnReadnum.text = vo.unread.ToString();
        }
    }
    private void setOtherColor(Vo_Chat_MessageBoard_Info vo) {
        if (vo.male != null && bool.Parse(vo.male)) {
            m_other_kuang.color = manC;
        }
        else {
            m_other_kuang.color = womanC;
        }
    }
    string format = "yyyy/MM/dd HH:mm:ss";
    //转化时间
    private string changeTime(long time_JAVA_Long) {
        DateTime dtFrom1970 = new DateTime(1970, 1, 1, 0, 0, 0);
        long lTicks = dtFrom1970.Ticks;
        long ticks1 = lTicks + (time_JAVA_Long * TimeSpan.TicksPerMillisecond);
        DateTime dt = new DateTime(ticks1).AddHours(8);
        string dt_str = dt.ToString(format);
        return dt_str;
    }

    private void set_face(string icon, string id, Transform m_icon_Face, string male) {
        Debug.LogError("id:" + male);
        // With no icon URL, a null male flag falls back to the male default texture, while the
        // frame color code above picks womanC for null.
        if (String.IsNullOrEmpty(icon)) {
            if (male != null) {
                if (bool.Parse(male)) {
                    StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_icon_Face, CGame.instance.m_Txu_Male, false));

                }
                else {
                    StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_icon_Face, CGame.instance.m_Txu_Female, false));

                }
            }
            else {
                StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_icon_Face, CGame.instance.m_Txu_Male, false));

            }
        }
        else {
            // The download is cached under id + ".png", and the texture is applied in a coroutine
            // on this component once the callback fires.
            PicDler.instance.DlWithCache(icon, id + ".png", (WWW www) => {
                StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_icon_Face, www.texture, false));
            });
        }
    }
}
