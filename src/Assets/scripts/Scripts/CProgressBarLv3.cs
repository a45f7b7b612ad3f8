/*
 * Splits one 0–1 value over the bars in order. With three bars, 0.5 becomes 1.5, so the bars read
 * 1, 0.5 and 0.
 */
using UnityEngine;

/// <summary>
/// 三段进度条：m_Bars 依次各占总进度的一段，前一段满了才走后一段
/// </summary>
public class CProgressBarLv3 : MonoBehaviour
{
	public UISlider[] m_Bars;

	public void SetProgressValue(float value)
	{
		for (int i = 0; i < m_Bars.Length; i++) {
			m_Bars[i].sliderValue = Mathf.Clamp01(value * m_Bars.Length - i);
		}
	}
}
