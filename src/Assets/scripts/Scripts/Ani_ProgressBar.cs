/*
 * Moves a UISlider's value toward value/max at m_Speed per second, one step each frame once
 * startProAni has set the aim. For example, max 10 and value 5 aim at 0.5, and a max of zero or
 * less aims at 0. onFull runs on the frame the slider reaches 1. Nothing moves while the slider
 * already equals the aim.
 */
using System;
using UnityEngine;

/// <summary>
/// 进度条动画：挂在 UISlider 上，进度以 m_Speed(每秒) 走向 value/max；走满时回调 onFull
/// </summary>
public class Ani_ProgressBar : MonoBehaviour
{
	public float m_Speed = 1f;
	UISlider m_Slider;
	float m_Aim;
	Action m_OnFull;

	public void startProAni(int max, int value, Action onFull = null)
	{
		m_Slider = GetComponent<UISlider>();
		m_Aim = max > 0 ? Mathf.Clamp01((float)value / max) : 0f;
		m_OnFull = onFull;
	}

	void Update()
	{
		if (m_Slider == null || m_Slider.sliderValue == m_Aim) {
			return;
		}
		m_Slider.sliderValue = Mathf.MoveTowards(m_Slider.sliderValue, m_Aim, m_Speed * Time.deltaTime);
		if (m_Slider.sliderValue >= 1f && m_OnFull != null) {
			m_OnFull();
		}
	}
}
