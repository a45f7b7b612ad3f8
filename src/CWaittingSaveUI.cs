/*
 * Radial timer: once ResetParameter starts it, each frame drains m_Sprite's fill from 1 by
 * realTimeDelta * m_Speed. When the fill reaches 0 it switches to m_TargetGameState.
 */
using UnityEngine;

public class CWaittingSaveUI : IgnoreTimeScale
{
    public float m_Speed;
    public UISprite m_Sprite;
    public bool m_Start;
    public EnumGameState m_TargetGameState;

    public void ResetParameter()
    {
        m_Sprite.fillAmount = 1;
        m_Start = true;
    }

    void Update()
    {
        if (!m_Start)
        {
            return;
        }
        UpdateRealTimeDelta();
        if (m_Sprite.fillAmount <= 0)
        {
            m_Sprite.fillAmount = 0;
            // Clearing m_Start makes the state change fire only once per reset.
            m_Start = false;
            CGame.instance.ChangeGameState(m_TargetGameState, this.gameObject);
        }
        else
        {
            //时间比例
            m_Sprite.fillAmount -= realTimeDelta * m_Speed;
        }
    }
}
