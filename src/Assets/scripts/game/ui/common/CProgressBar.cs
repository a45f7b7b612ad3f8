/*
 * Lights the first cells of a row in proportion to a clamped 0–1 value, rounded to whole cells.
 * For example, 0.34 over 5 cells is 1.7, which lights 2.
 */
using UnityEngine;

/// <summary>
/// 分格进度条：m_ForeSprites 是依次排列的格子，进度值(0~1)点亮前面相应数量的格子
/// </summary>
public class CProgressBar : MonoBehaviour
{
    public Transform[] m_ForeSprites;

    public void SetProgessValue(float value)
    {
        int lit = Mathf.RoundToInt(Mathf.Clamp01(value) * m_ForeSprites.Length);
        for (int i = 0; i < m_ForeSprites.Length; i++)
        {
            m_ForeSprites[i].gameObject.SetActive(i < lit);
        }
    }
}
