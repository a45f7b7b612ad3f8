/*
 * Groups a list of Vo_Reward entries under one id. It has no copy method, and both clone overrides
 * throw.
 */
using System;
using System.Collections.Generic;
[System.Serializable]

public class Vo_TTReward : Vo_Base
{
    public string id;

    public List<Vo_Reward> rwList;

    public Vo_TTReward()
    {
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
