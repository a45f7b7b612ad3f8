/*
 * Pairs an rId with a vId. cloneVo returns a DevTools.copy duplicate, and both Vo_Base clone
 * overrides throw.
 */
using UnityEngine;
using System;

public class Vo_Vamouflage : Vo_Base
{
    public string rId;
    public string vId;


    public Vo_Vamouflage()
    {
    }
    public Vo_Vamouflage cloneVo()
    {
        Vo_Vamouflage vo = new Vo_Vamouflage();
        DevTools.copy(this,vo);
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
