/*
 * Links an id to a goddessId, with a list of item conditions and an experience number. It has no
 * copy method, and the clone overrides throw.
 */
using System;
using System.Collections.Generic;

public class Vo_UnlockGoddess : Vo_Base//玩家拥有女神
{
    public String id;

    public String goddessId;

    public List<Vo_EntyItem> itemsCondition;

    public int experienceNum;

    public Vo_UnlockGoddess()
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
