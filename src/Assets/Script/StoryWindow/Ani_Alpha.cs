/*
 * Fades a UIWidget's alpha linearly each frame; Update idles until startAni has fetched the
 * widget.
 */
using UnityEngine;

/// <summary>
/// 透明度动画：duration 秒内把控件的 alpha 从 from 变到 to，播完移除自己
/// </summary>
public class Ani_Alpha : MonoBehaviour
{
    private UIWidget m_Widget;
    private float m_From, m_To, m_Duration, m_Time;

    public void startAni(float from, float to, float duration)
    {
        m_Widget = GetComponent<UIWidget>();
        m_From = from;
        m_To = to;
        m_Duration = duration;
        m_Time = 0;
        m_Widget.alpha = from;
    }

    void Update()
    {
        if (m_Widget == null)
        {
            return;
        }
        m_Time += Time.deltaTime;
        // Duration 2 with 1 s elapsed gives t = 0.5; a zero or negative duration jumps to the end
        // value at once.
        float t = m_Duration > 0 ? Mathf.Clamp01(m_Time / m_Duration) : 1f;
        m_Widget.alpha = Mathf.Lerp(m_From, m_To, t);
        if (t >= 1f)
        {
            // Removes just this component; the GameObject stays.
            Destroy(this);
        }
    }
}
