/*
 * Records one role the player owns, with its skin, level, lock state and experience count, and
 * decides whether the role is listed and whether it can be picked.
 */
using System;
[System.Serializable]
public class Vo_EntyRole : Vo_Base
{
    public string roleId;//角色id
    public string skinId;//当前皮肤
    public string img;
    public int level;

    //0=unlock,other=lock
    public long lockTime;

    public bool unlock;
    public int experienceNum;

	public bool show;

    public Vo_EntyRole(string id)
    {
        roleId = id;
        lockTime = 0;// 0 == unlock
        experienceNum = 0;
        unlock = false;
        level = 1;
    }

    public Vo_EntyRole()
        :base()
    { }
    /// <summary>
    /// A role with experience or one that is unlocked is always shown; otherwise the catalog role
    /// from Factory_Role decides through its hide flag.
    /// </summary>
    public bool canShow()
    {
        if (this.experienceNum > 0 || this.unlock)
        {
            return true;
        }
        else
        {
            Vo_Role voR = Factory_Role.instance.getRole(roleId);
            if (!voR.hide)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Narrower than canShow: a role that is visible only because its catalog entry is not hidden
    /// still cannot be selected until it has experience or is unlocked.
    /// </summary>
    public bool isCanSelect()
    {
        if (this.experienceNum > 0)
        {
            return true;
        }
        else if (this.unlock)
        {
            return true;
        }
        return false;
    }
    public Vo_EntyRole cloneVo()
    {
        Vo_EntyRole voER = new Vo_EntyRole();
        DevTools.copy(this, voER);
        return voER;
    }

    public override Vo_Base clone() { return cloneVo(); }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
