/*
 * Holds a single itemId. cloneVo returns a new instance filled by DevTools.copy, and the Vo_Base
 * clone overrides always throw.
 */
using System;

[System.Serializable]
public class Vo_StartGameProps : Vo_Base
{
    public string itemId;

    public Vo_StartGameProps()
    {
    }

    public Vo_StartGameProps cloneVo()
    {
        Vo_StartGameProps vo = new Vo_StartGameProps();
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
