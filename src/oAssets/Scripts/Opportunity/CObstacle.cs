/*
 * Base behaviour for pooled road obstacles. Init activates the object, turns the model, hooks the
 * collider trigger's events, clears the moving flag and then places the object. ActiveMoving, as
 * called by CObstacleActiveTrigger, starts a coroutine that moves the object while mp_Moving stays
 * true. Leaving a CDestoryObstacle collider calls OutOfView, which unhooks the events and hands
 * the object back to the pool.
 */
using UnityEngine;
using System.Collections;

public class CObstacle : MonoBehaviour
{
    public Vo_Vector3 m_Vo;
    public float m_p_Speed;
    public bool m_Moving;

    public CObstacleAttributes m_Attr;
    public CObstacleActiveTrigger m_MoveTrigger;

    public virtual Vo_Vector3 vo { get { return m_Vo; } set { m_Vo = value; } }
    public float m_Speed { get { return m_p_Speed; } set { m_p_Speed = value; } }

    /// <summary>
    /// The setter always calls OnMovingChange, which subclasses use to switch animation. Setting it
    /// false ends the Move loop on its next frame.
    /// </summary>
    public bool mp_Moving
    {
        get { return m_Moving; }

        set
        {
            m_Moving = value;
            OnMovingChange(m_Moving);
        }
    }

    protected virtual void OnColliderEvtEnter(Collider collider)
    {
    }

    protected virtual void OnColliderEvtExit(Collider collider)
    {
        //怪物会在碰撞器触发条件中离开视野
        if (null != collider.gameObject.GetComponent<CDestoryObstacle>())
        {
            OutOfView();
        }
    }

    /// <summary>
    /// 要注意的是，本类型和现在的CNPC类型都有移动到主角身后再出现的问题，而这是不应该的
    /// 这种情况应该直接跳到主角脸前，预警后再出现。但现在并没有解决这个问题
    /// </summary>
    protected void InitModelView(float fSpeed)
    {
        if (null == m_Attr.m_Model)
        {
            return;
        }
        // The rotation goes to the dedicated turn node if one is set, otherwise to the attributes'
        // own transform. Positive speed and non-positive speed write different y values.
        Transform transformForTurn = (null != m_Attr.m_TransForTurn) ? m_Attr.m_TransForTurn : m_Attr.transform;
        Quaternion rotation = transformForTurn.localRotation;
        if (fSpeed > 0)
        {
            rotation.y = 180;
            transformForTurn.localRotation = rotation;
        }
        else
        {
            rotation.y = 0;
            transformForTurn.localRotation = rotation;
        }
    }

    protected virtual void SetPosition(Vector3 LeftBottomPoint)
    {
        // Treats the point as a corner and centres the object by half its height and depth; e.g. Y
        // 2 and Z 4 raise it by 1 and push it forward by 2.
        transform.position = LeftBottomPoint + new Vector3(0, vo.Y * 0.5f, vo.Z * 0.5f);
    }

    protected virtual void SetColliderSize(Vector3 v3)
    {
        BoxCollider boxCollider = null;
        try
        {
            // If the collider is not a box, the cast throws and the method returns without
            // resizing.
            boxCollider = (BoxCollider)m_Attr.m_Collider;
        }
        catch
        {
            return;
        }
        boxCollider.size = v3;
    }

    /// <summary>
    /// vo is set after InitObsInfo and before SetPosition, because SetPosition reads vo's size.
    /// </summary>
    public virtual void Init(Vo_Vector3 voInfo, Vector3 v3Pos, float fSpeed)
    {
        m_Speed = fSpeed;
        InitObsInfo(voInfo, v3Pos, fSpeed);
        vo = voInfo;
        SetPosition(v3Pos);
    }

    protected void InitObsInfo(Vo_Vector3 voInfo, Vector3 v3Pos, float fSpeed)
    {
        gameObject.SetActive(true);
        gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        InitModelView(fSpeed);

        if (null != m_Attr && null != m_Attr.m_ColliderTrigger)
        {
            m_Attr.m_ColliderTrigger.OnExit += OnColliderEvtExit;
            m_Attr.m_ColliderTrigger.OnEnter += OnColliderEvtEnter;

            // Only obstacles with nonzero speed get a rigidbody on the trigger object, added if
            // missing. It is kinematic and has no gravity, so the moving collider still reports
            // trigger contacts while only Move positions it.
            if (0 != fSpeed)
            {
                Rigidbody rigidbody = m_Attr.m_ColliderTrigger.gameObject.GetComponent<Rigidbody>();
                if (null == rigidbody)
                {
                    rigidbody = m_Attr.m_ColliderTrigger.gameObject.AddComponent<Rigidbody>();
                }

                rigidbody.useGravity = false;
                rigidbody.isKinematic = true;
            }
        }

        // Every Init clears the moving flag, and through the setter this also calls
        // OnMovingChange(false).
        mp_Moving = false;
    }


    public virtual void InitModelInfo(string obsID)
    {
        // Loads the model for this ID under this object and links its CObstacleAttributes back to
        // this obstacle. If the model or its attributes are missing, it logs the error and leaves
        // m_Attr unchanged.
        GameObject model = CModelManager.instance.GetModel(obsID, this.gameObject);
        if (null == model)
        {
            Logcat.LogError(obsID + " model is null");
            return;
        }
        CObstacleAttributes attr = model.GetComponentInChildren<CObstacleAttributes>();
        if (null == attr)
        {
            Logcat.LogError(obsID + " CObstacleAttributes is null");
            return;
        }
        attr.mp_Obs = this;
        m_Attr = attr;
    }

    /// <summary>
    /// 回收到对象池
    /// </summary>
    public virtual void OutOfView()
    {
        RemoveCldEvt();
        CGOPool.instance.OnObstacleOutOfView(this);
    }

    /// <summary>
    /// 根据多种情况，开启障碍物自动移动
    /// </summary>
    public virtual void ActiveMoving()
    {
        if (0 != m_Speed)
        {
            mp_Moving = true;
            // Zero speed never moves. The activeSelf check matters because Unity cannot start a
            // coroutine on an inactive object.
            if (null != gameObject && gameObject.activeSelf && mp_Moving)
            {
                //尝试发车
                StartCoroutine(Move());
            }
        }
    }

    public virtual IEnumerator Move()
    {
        while (mp_Moving)
        {
            // Moves along world forward, so negative speed moves backwards; e.g. speed 5 at 0.02 s
            // per frame adds 0.1 per frame.
            this.transform.position = this.transform.position + Vector3.forward * Time.deltaTime * m_Speed;
            yield return null;
        }
        yield return null;
    }

    protected virtual void OnDisable()
    {
        StopAllCoroutines();

        // m_Attr stays unset when InitModelInfo failed, and RemoveCldEvt reads it.
        if (null == m_Attr)
        {
            return;
        }
        //在回收时，移除碰撞事件
        RemoveCldEvt();
    }

    protected virtual void OnMovingChange(bool theMoving)
    {
    }

    void RemoveCldEvt()
    {
        if (null != m_Attr.m_ColliderTrigger)
        {
            m_Attr.m_ColliderTrigger.OnExit -= OnColliderEvtExit;
            m_Attr.m_ColliderTrigger.OnEnter -= OnColliderEvtEnter;
        }
        // Every unhook also drops the move trigger link. CObstacleActiveTrigger extends this to
        // clear its target list.
        resetTrigger();
    }

    protected virtual void resetTrigger()
    {
        m_MoveTrigger = null;
    }
}
