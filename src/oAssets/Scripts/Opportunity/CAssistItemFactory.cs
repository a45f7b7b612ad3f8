using UnityEngine;

//the factory of assist items: knows whether their double-power effect is on, to show it on the ones it makes
public class CAssistItemFactory : CObstacleFactory
{
    protected bool m_ShowDoubleEffect = false;

    protected void OnDoubleEffectEvent(bool bStart)
    {
        m_ShowDoubleEffect = bStart;
    }

    protected virtual void ProcessEffectOnSpawn(CObstacle obs)
    {
        CAssistItem item = obs as CAssistItem;
        if (null != item)
        {
            item.ShowDoublePowerEffect(m_ShowDoubleEffect);
        }
    }

    protected virtual void Start()
    {
    }
}
