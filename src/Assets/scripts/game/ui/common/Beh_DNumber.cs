/*
 * Shows numbers on a UILabel in one of two ways. It can show text shortened to thousands units, or
 * a count that rolls from the label's current number to a target over m_Duration seconds.
 * setDNumber adds this component when needed and calls Set, and Update then interpolates each
 * frame. Disabling the object mid-roll jumps straight to the target.
 */
using System;
using UnityEngine;

/// <summary>
/// 滚动数字：挂在 UILabel 上，显示的数字在 m_Duration 秒内滚动到目标值
/// </summary>
public class Beh_DNumber : MonoBehaviour
{
    private static readonly string[] s_Units = { "", "K", "M", "B" };
    public float m_Duration = 0.5f;

    private UILabel m_Label;
    private long m_From, m_To;
    private float m_Time;
    private bool m_Running;
    private Action m_OnDone, m_OnBreak;

    /// <summary>
    /// 数字显示的文字：位数超过 len 时以千为单位缩写（K、M、B）
    /// </summary>
    public static string caculate(long num, int len = 6)
    {
        int unit = 0;
        // Divides by 1000 until the digits fit or B is reached, cutting off any remainder. For
        // example, 12345678 with len 6 becomes 12345K.
        while (num.ToString().Length > len && unit < s_Units.Length - 1)
        {
            num /= 1000;
            unit++;
        }
        return num + s_Units[unit];
    }

    /// <summary>
    /// 让 label 显示 theShow：是整数就从当前数字滚动过去，否则（缩写）直接显示
    /// </summary>
    public static void setDNumber(string theShow, UILabel label)
    {
        long to;
        if (!long.TryParse(theShow, out to))
        {
            label.text = theShow;
            return;
        }
        Beh_DNumber dn = label.GetComponent<Beh_DNumber>();
        if (dn == null)
        {
            dn = label.gameObject.AddComponent<Beh_DNumber>();
        }
        dn.Set(to);
    }

    /// <summary>
    /// 滚动到 num：开始时 onStart，滚完 onDone，中途被关掉（禁用）时 onBreak
    /// </summary>
    public void Set(long num, Action onDone = null, Action onStart = null, Action onBreak = null)
    {
        m_Label = GetComponent<UILabel>();
        // The roll starts from the number the label shows now, or from 0 when it isn't a number. A
        // call made mid-roll therefore continues from the value on screen.
        if (!long.TryParse(m_Label.text, out m_From))
        {
            m_From = 0;
        }
        m_To = num;
        m_Time = 0;
        m_OnDone = onDone;
        m_OnBreak = onBreak;
        m_Running = true;
        if (onStart != null)
        {
            onStart();
        }
    }

    public void setText(string str)
    {
        // Stops any roll so that Update won't overwrite this text.
        m_Running = false;
        GetComponent<UILabel>().text = str;
    }

    void Update()
    {
        if (!m_Running)
        {
            return;
        }
        m_Time += Time.deltaTime;
        float t = m_Duration > 0 ? Mathf.Clamp01(m_Time / m_Duration) : 1f;
        // The gap is scaled in double and cut to a whole number. For example, from 100 to 200 at t
        // = 0.25 the label shows 125.
        m_Label.text = (m_From + (long)((m_To - m_From) * (double)t)).ToString();
        if (t >= 1f)
        {
            m_Running = false;
            if (m_OnDone != null)
            {
                m_OnDone();
            }
        }
    }

    void OnDisable()
    {
        // Only an unfinished roll is cut short: the label shows the target and onBreak runs
        // instead of onDone.
        if (m_Running)
        {
            m_Running = false;
            m_Label.text = m_To.ToString();
            if (m_OnBreak != null)
            {
                m_OnBreak();
            }
        }
    }
}
