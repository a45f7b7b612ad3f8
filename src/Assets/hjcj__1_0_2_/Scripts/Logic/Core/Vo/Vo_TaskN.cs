/*
 * Task template data layered on top of the per-player task state inherited from Vo_EntyTaskN, with
 * the reward count held in Cxor.SetVal form. A template copy from cloneVo is combined with a
 * player's saved state through fillVo.
 */
using System;
[System.Serializable]
public class Vo_TaskN : Vo_EntyTaskN
{
    public string t_name;//任务模板_任务名
    public string t_des;//任务模板_任务描述
    public string t_type;//任务模板_任务类型

    public string t_taskAction;//任务模板_动作类型
    public string t_taskType;//任务模板_学习类型
    public int t_taskValue;//任务模板_目标值
    public string t_triggerType;//任务模板_触发器类型
    public string t_triggerValues;//任务模板_触发器的范围
    public bool t_repeat;//任务模板_是否重复

    public string tr_type;//任务奖励_奖励类型
    public string tr_des;//任务奖励_奖励描述
    public String tr_objId;//任务奖励_objId
    int tr_count_;
    public int tr_count//任务奖励_数量
    {
        get { return Cxor.GetVal(tr_count_); }
        set { tr_count_ = Cxor.SetVal(value); }
    }

    public Vo_TaskN()
    {
    }
    public Vo_TaskN cloneVo()
    {
        Vo_TaskN vo = new Vo_TaskN();
        DevTools.copy(this, vo);
        vo.tr_count_ = this.tr_count_;
        return vo;
    }
    /// <summary>
    /// Copies only the four progress fields from the player record and leaves this instance's
    /// template fields as they are.
    /// </summary>
    public void fillVo(Vo_EntyTaskN vo)
    {
        progressOnStart = vo.progressOnStart;
        currProgress = vo.currProgress;
        reward = vo.reward;
        finish = vo.finish;         
    }
    public override Vo_Base clone()
    {
        throw new Exception("clone()未设置......");
    }
    public override Vo_Base clone2Info()
    {
        throw new Exception("clone2Info()未设置......");
    }
}
