/*
 * Reward tied to consecutiveDays: an item id plus a count stored through Cxor.SetVal and read back
 * through Cxor.GetVal.
 */
using System;

public class Vo_ShareReward : Vo_Base
{
    public int consecutiveDays;

    public String sr_ItemId;

    int sr_count_;
    public int sr_count
    {
        get { return Cxor.GetVal(sr_count_); }
        set { sr_count_ = Cxor.SetVal(value); }
    }

    public Vo_ShareReward()
    {
    }

    public Vo_ShareReward cloneVo()
    {
        Vo_ShareReward vo = new Vo_ShareReward();
        DevTools.copy(this, vo);
        // Copies the stored form directly, so the value does not pass through GetVal and SetVal
        // again.
        vo.sr_count_ = this.sr_count_;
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
