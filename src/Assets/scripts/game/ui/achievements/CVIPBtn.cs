/*
 * Shows the button's sprite only while Control_VIP reports a claimable reward.
 */
using UnityEngine;

public class CVIPBtn : MonoBehaviour
{
    public CUIButton m_Btn;

    public void UpdateView()
    {
        m_Btn.m_Sprite.gameObject.SetActive(Control_VIP.canReward());
    }
}
