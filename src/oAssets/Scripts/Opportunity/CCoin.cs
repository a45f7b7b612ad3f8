/*
 * A pooled coin obstacle. Init places it and recentres its model child, the double-coin power
 * swaps the model for an effect, and disabling unhooks that power's event.
 */
using UnityEngine;

public class CCoin : CAssistItem, IObstacle
{

    public CCoin()
    {
    }

    public override void Init(Vo_Vector3 voInfo, Vector3 v3Pos, float fSpeed)
    {
        m_Speed = fSpeed;
        InitObsInfo(voInfo, v3Pos, fSpeed);
        vo = voInfo;
        // Moves the first child back to the coin's origin, so a reused coin starts centred before
        // SetPosition moves the root.
        transform.GetChild(0).localPosition = Vector3.zero;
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

    protected override void OnColliderEvtEnter(Collider collider)
    {
        if ("Player" == collider.tag)
        {
        }
    }

    public override void ShowDoublePowerEffect(bool EffectActive)
    {
        if (EffectActive)
        {
            m_EffectObj = EffectController.Instance.ShowDoubleCoinEffect(m_Attr.m_EffectPos);
        }
        else
        {
            DestroyObject(m_EffectObj);
        }
        // While the effect is active the model is hidden; when the effect object is destroyed, the
        // model is shown again.
        m_Attr.m_Model.SetActive(!EffectActive);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (null != PropertyController.Instance)
        {
            // Removes the handler that ProcessEffectOnSpawn adds on every spawn, so a reused coin
            // does not pile up subscriptions.
            PropertyController.Instance.OnGetDoubleCoin -= ShowDoublePowerEffect;
        }
    }
}
