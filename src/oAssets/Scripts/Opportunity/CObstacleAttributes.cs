/*
 * Per-model attributes that tie the collider, trigger, effect point, model and turn node to their
 * obstacle. Start hooks the super-jump collider, adding an OnTriggerObject if needed, and defaults
 * the model to this object. When the player enters that collider during any protective state, a
 * hit effect shows and the obstacle is removed. Otherwise the player steps back and jumps.
 */
using UnityEngine;

/// <summary>
/// 根据不同的障碍物类型，甚至如果是复合的障碍物类型，可以触发不同的效果
/// 碰到柱子之后，直接跳回空中
/// 碰到火堆之后，停止一段时间,并减少一部份道具时间（看运营效果）
/// 碰到车之后，直接跳回空中，如果头盔时间不足2秒，跳回后再给2秒头盔
/// 碰到直币奖励，无敌奖励，自动冲刺奖励，直接吃掉
/// 碰到NPC不知道怎么办
/// 这些属性都挂在障碍物的根节点上，那也就是说应该挂在这个玩家模型这里
/// </summary>
///

[System.Serializable]
public class CObstacleAttributes : MonoBehaviour
{
    //将会与碰撞器集成后用作判定的,尽量不要直接将碰撞器作为包围盒
    public Collider m_Collider;
    //障碍物碰撞器,应该是一个OnTriggerObject脚本
    public OnTriggerObject m_ColliderTrigger;
    //超级跳的碰撞体
    public Collider m_SupperJumpTrigger;

    //生成特效的位置
    public Transform m_EffectPos;

    //指的是具体的模型，因为寻宝模式的金币被改为了模型，所以金币加成特效应该加在模型本身
    public GameObject m_Model;

    //有可能是别的节点，如果障碍物动画控制器在根节点的情况下
    public Transform m_TransForTurn;

    //障碍物本身的引用
    //Obstacle本身的挂载哪些脚本与其它动作还没有定论，所以以后有变动的话再改,NPC障碍物啊等等
    public CObstacle m_Obs;

    /// <summary>
    /// Set by CObstacle.InitModelInfo; OnSomeColliderEnter needs it in order to remove the
    /// obstacle.
    /// </summary>
    public CObstacle mp_Obs
    {
        get { return m_Obs; }
        set { m_Obs = value; }
    }

    void OnSomeColliderEnter(Collider collider)
    {
        if ("Player" == collider.tag)
        {
            // Collision that should become Thunder Border                                         
            if (
                GoddessController.Instance.IsShowingGoddess//有女神出现的时候
                || ShieldController.Instance.IsInShield//玩家防护罩有效的时候
                || BloodController.Instance.IsOnBlood//玩家的无敌道具有效的时候
                || ComboController.Instance.IsOnCombo
                || Revive.Instance.IsReviving	//删除掉跳楼机。当火箭防护
			)
            {
                //出现火花特效
                EffectController.Instance.ShowBarrierBeHittedEffect(transform.position);
                //障碍物直接消失
                m_Obs.OutOfView();
            }
            else
            {
                //玩家退后并跳起，进入空中状态
                CPlayer.Instance.StepBackJump(this);
            }
        }
    }

    //获得了障碍物模型，并且转弯什么的全部完成后，要开始生成障碍物碰撞包围体了  
    void Start()
    {
        //初始化超级跳的碰撞体
        if (null != m_SupperJumpTrigger)
        {
            OnTriggerObject onTrigger = m_SupperJumpTrigger.GetComponent<OnTriggerObject>();
            if (null == onTrigger)
            {
                // Adding the component when it is missing lets any collider assigned here act as a
                // trigger source.
                onTrigger = m_SupperJumpTrigger.gameObject.AddComponent<OnTriggerObject>();
            }
            onTrigger.OnEnter += OnSomeColliderEnter;
        }

        if (null == m_Model)
        {
            // Falls back to this object so code that toggles m_Model, such as the coin's double
            // effect, has a target.
            m_Model = gameObject;
        }
    }
}
