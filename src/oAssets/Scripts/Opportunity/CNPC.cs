/*
 * An obstacle whose explicit IObstacle speed property reads and writes the base speed.
 */
using UnityEngine;

public class CNPC : CObstacle, IObstacle, INPC
{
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
