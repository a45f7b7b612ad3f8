/*
 * Moves localPosition in a straight line from one point to another over a set time. startAni sets
 * the state and snaps to the start, Update advances it each frame, and at the end onFinished runs;
 * by default that removes this component.
 */
using UnityEngine;

/// <summary>
/// 位移动画：duration 秒内把 localPosition 从 from 移到 to，播完移除自己
/// </summary>
public class Ani_Move : MonoBehaviour
{
	Vector3 m_From, m_To;
	float m_Duration, m_Time;
	bool m_Playing;

	public void startAni(Vector3 from, Vector3 to, float duration)
	{
		m_From = from;
		m_To = to;
		m_Duration = duration;
		m_Time = 0;
		m_Playing = true;
		transform.localPosition = from;
	}

	void Update()
	{
		if (!m_Playing) {
			return;
		}
		m_Time += Time.deltaTime;
		// A duration of zero or less gives t = 1, so the move lands and finishes on the first
		// frame.
		float t = m_Duration > 0 ? Mathf.Clamp01(m_Time / m_Duration) : 1f;
		transform.localPosition = Vector3.Lerp(m_From, m_To, t);
		if (t >= 1f) {
			m_Playing = false;
			onFinished();
		}
	}

	protected virtual void onFinished()
	{
		Destroy(this);
	}
}
