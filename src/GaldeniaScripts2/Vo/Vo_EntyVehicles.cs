/*
 * Records one vehicle the player owns, with lock time, unlock flag, use count and level, and
 * decides whether it is listed and usable.
 */
using System;

[System.Serializable]
public class Vo_EntyVehicles : Vo_Base
{
    public string id;
    public long lockTime;//0:已被解锁
    public bool unlock;
    public int useNum;
	public int level;
    
    public Vo_EntyVehicles()
        :base()
    { }

    public Vo_EntyVehicles(string vehiclesId)
    {
        id = vehiclesId;
        lockTime = 0;
        level = 1;
        unlock = false;
        useNum = 0;
    }

    /// <summary>
    /// Shown when it has uses or is unlocked; otherwise the catalog vehicle from Factory_Vehicles
    /// decides through its hide flag.
    /// </summary>
    public bool canShow()
    {
        if (this.useNum > 0 || this.unlock)
        {
            return true;
        }
        else
        {
            Vo_Vehicles voV = Factory_Vehicles.instance.getVehicle(this.id);
            if (voV.hide == false)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A vehicle listed only because its catalog entry is not hidden still fails here until it has
    /// uses or is unlocked.
    /// </summary>
    public bool isCanUse()
    {
        if (this.useNum > 0)
        {
            return true;
        }
        else if (this.unlock)
        {
            return true;
        }
        return false;
    }
    public Vo_EntyVehicles cloneVo()
    {
        Vo_EntyVehicles voEV = new Vo_EntyVehicles();
        DevTools.copy(this, voEV);
        return voEV;
    }

    public override Vo_Base clone() { return cloneVo(); }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
