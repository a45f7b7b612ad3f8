/*
 * Lazily created singleton that plays NGUI's TweenScale on a bar, so the bar grows along x from
 * zero to its size. The tween component is added on first use and reused after that. Each call
 * restarts it from zero width with the current m_Duration.
 */
using UnityEngine;

/// <summary>
/// 进度条放大动画：进度条的前景沿 x 方向从 0 放大回原来的大小
/// </summary>
public class ProgressBarScaleAni
{
    private static ProgressBarScaleAni s_Instence;
    public float m_Duration = 0.3f;

    public static ProgressBarScaleAni GetInstence()
    {
        if (s_Instence == null)
        {
            s_Instence = new ProgressBarScaleAni();
        }
        return s_Instence;
    }

    public void startAniByScale(GameObject go)
    {
        TweenScale ts = go.GetComponent<TweenScale>();
        if (ts == null)
        {
            ts = go.AddComponent<TweenScale>();
            ts.to = go.transform.localScale;    // 原大小只在第一次记下，动画中途再次播放也回到原大小
        }
        ts.from = new Vector3(0, ts.to.y, ts.to.z);
        ts.duration = m_Duration;
        ts.ResetToBeginning();
        ts.enabled = true;
    }
}
