/*
 * Reward entry holding an object id, two unlock flags and a count kept in Cxor.SetVal form behind
 * rwCount.
 */
using System;

public class Vo_Reward : Vo_Base
{
    public string rwObjId;

    int rwCount_;

    public bool rwUnlock;

    public bool obj_unlock;

    public int rwCount
    {
        get { return Cxor.GetVal(rwCount_); }
        set { rwCount_ = Cxor.SetVal(value); }
    }

    public Vo_Reward(String objId, int count, bool unlock)
    {
        rwObjId = objId;
        // Going through the property stores the SetVal form that rwCount's getter reads back with
        // GetVal. obj_unlock is not set here and stays false.
        rwCount = count;
        rwUnlock = unlock;
    }
    public Vo_Reward()
    {
    }

    public Vo_Reward cloneVo()
    {
        Vo_Reward vo = new Vo_Reward();
        DevTools.copy(this, vo);
        vo.rwCount_ = this.rwCount_;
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
