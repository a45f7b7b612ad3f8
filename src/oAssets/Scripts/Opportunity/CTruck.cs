/*
 * A truck obstacle that runs its animation only while it moves. IsMovingTruck exposes the moving
 * flag, and the explicit IObstacle speed maps to the base speed.
 */
using UnityEngine;

public class CTruck : CObstacle, IObstacle
{
    protected override void SetPosition(Vector3 LeftBottomPoint)
    {
        //货车不需要跳高
        base.SetPosition(LeftBottomPoint);
    }

    public override void Init(Vo_Vector3 voInfo, Vector3 v3Pos, float fSpeed)
    {
        m_Speed = fSpeed;
        InitObsInfo(voInfo, v3Pos, fSpeed);
        vo = voInfo;
        SetPosition(v3Pos);
    }

    public override void OutOfView()
    {
        base.OutOfView();
    }

    protected override void OnColliderEvtExit(Collider collider)
    {
        base.OnColliderEvtExit(collider);
    }

    public bool IsMovingTruck()
    {
        return mp_Moving;
    }

    protected override void OnMovingChange(bool theMoving)
    {
        if (null == m_Attr)
        {
            return;
        }
        // Returns early without attributes; the first Animation under the attributes node is
        // looked up on every change.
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
