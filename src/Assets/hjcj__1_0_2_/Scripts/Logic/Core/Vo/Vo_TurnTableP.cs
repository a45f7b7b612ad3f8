/*
 * Pairs an awards string with a probability value. cloneVo returns a DevTools.copy duplicate, and
 * the Vo_Base clone overrides always throw.
 */
using System;

[System.Serializable]
public class Vo_TurnTableP : Vo_Base
{
    public string awards;

    public float probability;

    public Vo_TurnTableP()
    {
    }
    public Vo_TurnTableP cloneVo()
    {
        Vo_TurnTableP vo = new Vo_TurnTableP();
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
