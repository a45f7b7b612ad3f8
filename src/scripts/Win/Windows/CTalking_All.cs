/*
 * Fills one public chat row with the send time, a VIP badge, the formatted name and the message
 * text.
 */
using UnityEngine;
using System;

public class CTalking_All : MonoBehaviour {
    public UILabel m_time;
    public UILabel m_name;
    public UILabel m_content;
    public UISprite m_v;
    public UISprite m_laba;
    string format = "HH:mm:ss";
    string isvip = "1";
    public void init(Vo_Chat_Info vo)
    {
            m_time.text = changeTime(vo.nowTime);
            m_v.gameObject.SetActive(vo.vip.Equals(isvip));
            m_name.text = string.Format(StrLoader.instance.getString("CTalkingWindow_S8"), vo.playerName);
            m_content.text = vo.content;
    }

    /// <summary>
    /// Treats the value as milliseconds after the DateTime built just below. Each millisecond is
    /// 10,000 ticks, so 1000 becomes 00:00:01, which shows as 08:00:01 after the hour shift.
    /// </summary>
    string changeTime(long time_JAVA_Long)
    {
        System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0);
        long t = startTime.Ticks;
        long tt = t + time_JAVA_Long * TimeSpan.TicksPerMillisecond;
        System.DateTime dt = new System.DateTime(tt).AddHours(8);   //C#中的时间要加上8小时转化成北京时间
        return dt.ToString(format);
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
}
