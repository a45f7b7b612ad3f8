/*
 * Variant of the move whose finish calls an optional callback instead of destroying the component,
 * so the same component can run startAni again.
 */
using UnityEngine;

/// <summary>
/// 带回调的位移动画：可反复播放，播完时回调（不移除自己）
/// </summary>
public class Ani_Move_HaveDelegate : Ani_Move
{
	public delegate void OnAniFinished(Ani_Move_HaveDelegate am);
	OnAniFinished m_OnFinished;

	public void startAni(Vector3 from, Vector3 to, float duration, OnAniFinished onFinished = null)
	{
		m_OnFinished = onFinished;
		base.startAni(from, to, duration);
	}

	protected override void onFinished()
	{
		if (m_OnFinished != null) {
			m_OnFinished(this);
		}
	}
}
