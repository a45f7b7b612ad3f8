/*
 * Activity record holding its status, schedule and reward list. clone copies the fields through
 * DevTools.copy, then replaces the reward list with fresh clones. clone2Info throws on every call.
 */
using System.Collections.Generic;
using UnityEngine;

public class Vo_Activity : Vo_Base
{
    public string id;
    public string name;
    public string des;
    public string des_canAward;
    public bool activating;
    public bool award;
    public bool canAward;
    public EnumStatus status;
    public bool newA;
    public bool show;
    public List<Vo_AReward> aRewards;
    public int days;
    public string startDate;
    public long intervalAward;

    public enum EnumStatus
    {
        Type_0,
        Type_1,
        Type_2,
        Type_3,
        Type_4
    }

    public Vo_Activity cloneVo()
    {
        Vo_Activity vo = new Vo_Activity();
        DevTools.copy(this, vo);
        // Each reward is cloned into a new list, so editing the copy's rewards leaves this
        // activity's untouched.
        if (aRewards != null)
        {
            vo.aRewards = new List<Vo_AReward>();
            foreach (Vo_AReward item in aRewards)
            {
                vo.aRewards.Add(item.cloneVo());
            }
        }
        return vo;
    }

    public override Vo_Base clone() { return cloneVo(); }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
