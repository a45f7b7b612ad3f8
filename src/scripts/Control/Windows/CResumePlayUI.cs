/*
 * Counts down on a number sprite using realTimeDelta from IgnoreTimeScale, so it advances even
 * when Time.timeScale is zero. SetParameter shows the first number at 1.5 times pixel-perfect
 * size, plays a sound and arms Update. Each time more than m_Internal seconds add up, the number
 * drops by one.
 */
using UnityEngine;


public class CResumePlayUI : IgnoreTimeScale
{
    public delegate void DgtOnResumeCompleted();
    private event DgtOnResumeCompleted m_EvtOnResumeCompleted;

    private float m_DeltaTime;
    public UISprite m_sprite;
    private bool m_Start;
    public int m_MaxNumber = 3;

    private int m_Number = 3;
    public float m_Internal = 0.8f;

    public void SetParameter(int theCountNumber, float theInternalTime, DgtOnResumeCompleted theEvtOnCompleted)
    {
        m_Number = theCountNumber;
        
        UISprite _sprite = SpriteTools.setPicNumber(m_sprite,m_Number);
        _sprite.MakePixelPerfect();
        Transform _t = _sprite.transform;
        _t.localScale = _t.localScale * 1.5f;
        m_DeltaTime = 0;
        m_Internal = theInternalTime;
        m_EvtOnResumeCompleted = theEvtOnCompleted;
        m_Start = true;
        SoundManager.PlaySound("A11");
    }

	// Update is called once per frame
	void Update()
	{
        if (!m_Start)
        {
            return;
        }

        UpdateRealTimeDelta();
        // Below 1 the callback fires once and Update goes idle. With 3 and 0.8, the numbers 2, 1
        // and 0 appear after 0.8, 1.6 and 2.4 seconds, and the callback fires on the next frame.
        if (m_Number < 1)
        {
            m_Start = false;
            if (m_EvtOnResumeCompleted != null)
            {
                m_EvtOnResumeCompleted();
            }
            return;
        }
        m_DeltaTime += realTimeDelta;
        if (m_DeltaTime > m_Internal)
        {
            // Subtracting instead of zeroing carries any extra time into the next step.
            m_DeltaTime -= m_Internal;
            --m_Number;

            Transform _t = SpriteTools.setPicNumber(m_sprite, m_Number).transform;
            _t.localScale = _t.localScale * 1.5f;
            SoundManager.PlaySound("A11");
        }
	}
}
