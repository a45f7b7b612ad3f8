/*
 * Reward entry whose count is stored only as Cxor.SetVal output and read back through Cxor.GetVal.
 */
using UnityEngine;

public class Vo_AReward : Vo_Base
{
    public string ar_objId;
    int ar_num_;
    public int ar_num_friends;
    public float ar_c_firstCharge;
    public bool ar_unlock;
    public float ar_c_consumption;

    public int ar_num
    {
        set { ar_num_ = Cxor.SetVal(value); }
        get { return Cxor.GetVal(ar_num_); }
    }

    public Vo_AReward cloneVo()
    {
        Vo_AReward vo = new Vo_AReward();
        DevTools.copy(this, vo);
        // Copies the stored form directly rather than going through the ar_num property.
        vo.ar_num_ = ar_num_;
        return vo;
    }

    public override Vo_Base clone() { return cloneVo(); }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
