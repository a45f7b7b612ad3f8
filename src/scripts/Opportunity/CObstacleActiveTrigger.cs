/*
 * An invisible trigger volume that starts its registered obstacles moving when the player leaves
 * it. Factories add the targets and each target keeps a back link. Init and recycling clear the
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CObstacleActiveTrigger : CObstacle
{
    //顾名思义，触发器处理时，会立刻推动绑定的障碍物开始运动
    public List<CObstacle> m_Targets = new List<CObstacle>();

    public void AddTriggerTarget(CObstacle obs)
    {
        m_Targets.Add(obs);
        obs.m_MoveTrigger = this;
    }

    void ClearTriggerTarget()
    {
        m_Targets.Clear();
    }

    protected override void resetTrigger()
    {
        base.resetTrigger();
        ClearTriggerTarget();
    }

    protected override void SetPosition(Vector3 LeftBottomPoint)
    {
        base.SetPosition(LeftBottomPoint);
    }

    public override void Init(Vo_Vector3 voInfo, Vector3 v3Pos, float fSpeed)
    {
        m_Speed = fSpeed;
        InitObsInfo(voInfo, v3Pos, fSpeed);
        vo = voInfo;
        SetPosition(v3Pos);
        // Sizes the box collider to the trigger data's X, Y and Z, which is possible only once vo
        // is set.
        SetColliderSize(new Vector3(vo.X, vo.Y, vo.Z));
        ClearTriggerTarget();
    }

    /// <summary>
    /// 触发器碰撞体不需要模型
    /// </summary>
    /// <param name="obsID"></param>
    public override void InitModelInfo(string obsID)
    {
    }
  

    protected override void OnColliderEvtExit(Collider collider)
    {
        // Acts on the player's exit, then passes on to the base, so the trigger also recycles
        // itself when leaving a CDestoryObstacle collider.
        if ("Player" == collider.tag && null != m_Targets)
        {
            foreach (CObstacle obs in m_Targets)
            {
                if (null != obs)
                {
                    obs.ActiveMoving();
                }
            }
        }

        base.OnColliderEvtExit(collider);
    }
}
