/*
 * Resurrection entry holding a times value, a consumption id and a consumption count kept in
 * Cxor.SetVal form behind consumptionNum.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Vo_Resurrection : Vo_Base
{
    public int times;
    public string consumptionID;
    int consumptionNum_;

    public int consumptionNum
    {
        get { return Cxor.GetVal(consumptionNum_); }
        set { consumptionNum_ = Cxor.SetVal(value); }
    }

    public Vo_Resurrection()
    {
    }
    public Vo_Resurrection cloneVo()
    {
        Vo_Resurrection vo = new Vo_Resurrection();
        DevTools.copy(this, vo);
        // The stored form is copied directly, so the clone reads back the same count.
        vo.consumptionNum_ = this.consumptionNum_;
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
