/*
 * A cow obstacle that runs its first Animation under the attributes node only while moving, with
 * its explicit IObstacle speed mapped to the base speed.
 */
using UnityEngine;

public class CCow : CObstacle, IObstacle
{
    protected override void OnMovingChange(bool theMoving)
    {
        if (null == m_Attr)
        {
            return;
        }
        Animation anim = m_Attr.GetComponentInChildren<Animation>();
        if (null != anim)
        {
            anim.enabled = theMoving;
        }
    }

    #region IObstacle implementation
    float IObstacle.m_Speed
    {
        get
        {
            return m_Speed;
        }
        set
        {
            m_Speed = value;
        }
    }
    #endregion
}
