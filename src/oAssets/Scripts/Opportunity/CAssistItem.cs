using UnityEngine;

//an item on the road that helps the runner (coins, items); it can show the double-power effect of its kind
public class CAssistItem : CObstacle
{
    public GameObject m_EffectObj;

    public virtual void ShowDoublePowerEffect(bool EffectActive)
    {
    }

    //back to the pool without its effect
    public override void OutOfView()
    {
        if (null != m_EffectObj)
        {
            ShowDoublePowerEffect(false);
            m_EffectObj = null;
        }
        base.OutOfView();
    }
}
