/*
 * Describes one possible chest reward as an item id, a count and a probability.
 */
using System;
[System.Serializable]
public class Vo_ChestReward: Vo_Base
{
    public string id;//宝箱属性id
    public string itemId;//奖励id
	/// <summary>
	/// Holds whatever Cxor.SetVal returned, so read and write it only through the count property.
	/// </summary>
	private int count_;
    public float probability;//奖励概率，单位：百
    public string desc;

    public int count
    {
        get { return Cxor.GetVal(count_); }
        set { count_ = Cxor.SetVal(value); }
    }

    public Vo_ChestReward()
        : base()
    { }

    public Vo_ChestReward cloneVo()
    {
        Vo_ChestReward voCR = new Vo_ChestReward();
        DevTools.copy(this, voCR);
        // Copied raw after DevTools.copy so the clone keeps the stored form without a
        // GetVal/SetVal round trip.
        voCR.count_ = count_;
        return voCR;
    }

    public override Vo_Base clone() { return cloneVo(); }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
