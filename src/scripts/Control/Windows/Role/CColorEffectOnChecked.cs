/*
 * Each OnActivate call repaints every listed widget at once, so the colors follow the last state
 * passed in; nothing is painted before the first call.
 */
using UnityEngine;

/// <summary>
/// 选中变色的标签按钮：选中时控件用 m_CheckedColor，否则用 m_UncheckedColor
/// </summary>
public class CColorEffectOnChecked : MonoBehaviour
{
    public UIWidget[] m_Widgets;
    public Color m_CheckedColor = Color.white;
    public Color m_UncheckedColor = Color.gray;

    public void OnActivate(bool isChecked)
    {
        foreach (UIWidget w in m_Widgets)
        {
            w.color = isChecked ? m_CheckedColor : m_UncheckedColor;
        }
    }
}
