/*
 * Holds caps for force, gold bonus and props bonus, with one set each for role, goddess and
 * vehicle, all as plain fields.
 */
using System;

/// <summary>
/// Vo_UIData：统一规范swf使用ui界面数据存储
/// </summary>
public class Vo_UIData : Vo_Base
{
    public int role_forceMax;  //角色：体力上限
    public float role_goldBonusMax; //角色：金币加成上限
    public float role_propsBonusMax;    //角色：道具加成上限

    public int goddess_forceMax;  //女神：体力上限
    public float goddess_goldBonusMax; //女神：金币加成上限
    public float goddess_propsBonusMax;    //女神：道具加成上限

    public int vehicle_forceMax;  //坐骑：体力上限
    public float vehicle_goldBonusMax; //坐骑：金币加成上限
    public float vehicle_propsBonusMax;    //坐骑：道具加成上限

    public Vo_UIData()
    {
        
    }

    /// <summary>
    /// Returns a new instance filled by DevTools.copy. No field needs separate handling, because
    /// none uses a Cxor-backed property.
    /// </summary>
    public Vo_UIData cloneVo()
    {
        Vo_UIData vo = new Vo_UIData();
        DevTools.copy(this, vo);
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
