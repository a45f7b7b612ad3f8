/*
 * Fills one chat row for a top-list view: the time, the raw player name and the content, plus
 * either the VIP sprite or the m_laba sprite.
 */
using UnityEngine;
using System;

public class CTalking_All_TopList : MonoBehaviour {
    public UILabel m_time;
    public UILabel m_name;
    public UILabel content;
    public UISprite m_v;
    public UISprite m_laba;
    string format = "HH:mm:ss";
    string isvip = "1";
    public void init(Vo_Chat_Info vo)
    {
            m_time.text = changeTime(vo.nowTime);
            m_name.text =  vo.playerName;
            content.text = vo.content;
            // Only activates one of the two sprites; neither is switched off here.
            if (vo.vip.Equals(isvip))
            {
                m_v.gameObject.SetActive(true);
            }
            else
            {
                m_laba.gameObject.SetActive(true);
            }
    }

    /// <summary>
    /// Same conversion as in CTalking_All: milliseconds times 10,000 ticks are added to the base
    /// date, then shifted by 8 hours, so 1000 ms gives 08:00:01.
    /// </summary>
    string changeTime(long time_JAVA_Long)
    {
        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0);
        long t = startTime.Ticks;
        long tt = t + time_JAVA_Long * TimeSpan.TicksPerMillisecond;
        DateTime dt = new DateTime(tt).AddHours(8);   //C#中的时间要加上8小时转化成北京时间
        return dt.ToString(format);
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
}
