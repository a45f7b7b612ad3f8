/*
 * Reward record tagged by type and platform. It holds a reward id and a count kept in Cxor.SetVal
 * form behind the rewardNum property.
 */
using UnityEngine;
using System;

public class Vo_SocialRewards : Vo_Base
{
    public string type;
    public string platform;
    public string rewardId;

    int rewardNum_;
    public int rewardNum
    {
        get { return Cxor.GetVal(rewardNum_); }
        set { rewardNum_ = Cxor.SetVal(value); }
    }

    public Vo_SocialRewards()
    {
    }

    public Vo_SocialRewards cloneVo()
    {
        Vo_SocialRewards vo = new Vo_SocialRewards();
        DevTools.copy(this, vo);
        // The backing field is copied as stored, so the clone's stored count matches the source
        // exactly.
        vo.rewardNum_ = this.rewardNum_;
        return vo;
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
