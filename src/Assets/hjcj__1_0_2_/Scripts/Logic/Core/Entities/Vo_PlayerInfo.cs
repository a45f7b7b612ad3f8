/*
 * Builds an in-memory player profile from a Vo_Player record. Scalar fields are copied and gold
 * passes through Cxor.GetVal. Each owned collection is cloned into a List plus a Hashtable keyed
 * by its id, so callers can both iterate and look up. The one-argument constructor fills all six
 * collections. The two-argument one always fills items and UGs, and fills the other four only when
 * collision is false, leaving them null otherwise. The lookup helpers read the Hashtables and
 * return null when nothing matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class Vo_PlayerInfo : Vo_Base
{
    public string playerId;
    public string palyerName;
    public int gold;

    public string currRoleId;

    public string currVehicleId;

    public string currGoddessId;

    public Boolean man;
    //完成次数
    public int times_completeTrack;
    //充值次数
    public int times_pay;

    public int force;

    public int forceMax;

    public List<Vo_EntyVehicles> ownVehicles;

    public Hashtable ownVehiclesH;

    public List<Vo_EntyRole> ownRoles;

    public Hashtable ownRolesH;

    public List<Vo_EntyItem> ownItems;

    public Hashtable ownItemsH;

    public List<Vo_EntyUG> ownUGs;

    public Hashtable ownUGsH;

    public List<Vo_EntyStage> ownStages;

    public Hashtable ownStagesH;

    public String recentStage;

    public List<Vo_TaskN> ownTaskN;

    public Hashtable ownTaskNH;

    /// <summary>
    /// Copies the scalar fields, then initList builds every collection. Neither constructor sets
    /// force, forceMax or recentStage, so they keep their defaults.
    /// </summary>
    public Vo_PlayerInfo(Vo_Player p)
    {
        playerId = p.playerId;
        palyerName = p.palyerName;
        gold = Cxor.GetVal(p.gold);
        currRoleId = p.currRoleId;
        currVehicleId = p.currVehicleId;
        currGoddessId = p.currGoddessId;
        times_completeTrack = p.times_completeTrack;
        times_pay = p.times_pay;
        man = p.man;
        initList(p);
    }

    /// <summary>
    /// With collision true, ownStages, ownVehicles, ownRoles, ownTaskN and their Hashtables stay
    /// null. Code that iterates them, such as the Vo_TopData constructor, then throws on such an
    /// instance.
    /// </summary>
    public Vo_PlayerInfo(Vo_Player p, bool collision)
    {
        playerId = p.playerId;
        palyerName = p.palyerName;
        gold = Cxor.GetVal(p.gold);
        currRoleId = p.currRoleId;
        currVehicleId = p.currVehicleId;
        currGoddessId = p.currGoddessId;
        times_completeTrack = p.times_completeTrack;
        man = p.man;
        times_pay = p.times_pay;

        initItem(p.ownItems);
        initUGs(p.ownUGs);

        if(!collision)
        {
            initStages(p.ownStages);           
            initVehicles(p.ownVehicles);
            initRole(p.ownRoles);
            initTaskNs(p.ownTaskNs);
        }
        
    }

    private void initList(Vo_Player p)
    {
        initItem(p.ownItems);
        initStages(p.ownStages);
        initVehicles(p.ownVehicles);
        initRole(p.ownRoles);
        initUGs(p.ownUGs);
        initTaskNs(p.ownTaskNs);
    }

    /// <summary>
    /// Each task starts from the template Factory_TaskN returns for its id, which is cloned and
    /// then given the saved progress through fillVo. A missing template makes cloneVo throw, and a
    /// repeated id makes Hashtable.Add throw; either aborts the constructor.
    /// </summary>
    private void initTaskNs(List<Vo_EntyTaskN> list)
    {
        // Creating the containers only when null and then clearing them lets the same instance be
        // rebuilt without keeping entries from an earlier call.
        if (ownTaskN == null)
        {
            ownTaskN = new List<Vo_TaskN>();
        }
        ownTaskN.Clear();
        if (ownTaskNH == null)
        {
            ownTaskNH = new Hashtable();
        }
        ownTaskNH.Clear();

        foreach (Vo_EntyTaskN vo in list)
        {
            Vo_TaskN vo_clone = Factory_TaskN.instance.getVo(vo.id).cloneVo();
            vo_clone.fillVo(vo);
            ownTaskN.Add(vo_clone);
            ownTaskNH.Add(vo_clone.id, vo_clone);
        }
    }

    private void initStages(List<Vo_EntyStage> list)
    {
        if (ownStages == null)
        {
            ownStages = new List<Vo_EntyStage>();
        }
        ownStages.Clear();
        if (ownStagesH == null)
        {
            ownStagesH = new Hashtable();
        }
        ownStagesH.Clear();

        // A null list throws here. A repeated stageId throws from Hashtable.Add after the entry is
        // already in the List.
        foreach (Vo_EntyStage vo in list)
        {
            Vo_EntyStage vo_clone = vo.cloneVo();
            ownStages.Add(vo_clone);
            ownStagesH.Add(vo_clone.stageId, vo_clone);
        }
    }

    private void initVehicles(List<Vo_EntyVehicles> list)
    {
        if (ownVehicles == null)
        {
            ownVehicles = new List<Vo_EntyVehicles>();
        }
        ownVehicles.Clear();
        if (ownVehiclesH == null)
        {
            ownVehiclesH = new Hashtable();
        }
        ownVehiclesH.Clear();

        // Same clone-and-index pattern keyed by id, with no protection against duplicates.
        foreach (Vo_EntyVehicles vo in list)
        {
            Vo_EntyVehicles vo_clone = vo.cloneVo();
            ownVehicles.Add(vo_clone);
            ownVehiclesH.Add(vo_clone.id, vo_clone);
        }
    }

    private void initRole(List<Vo_EntyRole> list)
    {
        if (ownRoles == null)
        {
            ownRoles = new List<Vo_EntyRole>();
        }
        ownRoles.Clear();
        if (ownRolesH == null)
        {
            ownRolesH = new Hashtable();
        }
        ownRolesH.Clear();

        foreach (Vo_EntyRole vo in list)
        {
            Vo_EntyRole vo_clone = vo.cloneVo();
            ownRoles.Add(vo_clone);
            ownRolesH.Add(vo_clone.roleId, vo_clone);
        }
    }

    /// <summary>
    /// Unlike the other init methods, each item is wrapped in try/catch. A failing clone or a
    /// duplicate itemId drops only that item, and the loop continues.
    /// </summary>
    private void initItem(List<Vo_EntyItem> list)
    {
        if (ownItems == null)
        {
            ownItems = new List<Vo_EntyItem>();
        }
        ownItems.Clear();
        if (ownItemsH == null)
        {
            ownItemsH = new Hashtable();
        }
        ownItemsH.Clear();

        foreach (Vo_EntyItem vo in list)
        {
            try
            {
                Vo_EntyItem vo_clone = vo.cloneVo();
                // The cloned count is replaced by its Cxor.GetVal form, the same treatment gold
                // gets in the constructors.
                vo_clone.count = Cxor.GetVal(vo_clone.count);
                // Adding to the Hashtable before the List means a duplicate key throws before the
                // List grows, so both containers keep the same items.
                ownItemsH.Add(vo_clone.itemId, vo_clone);
                ownItems.Add(vo_clone);
            }
            catch (Exception)
            {
            }
        }
    }

    private void initUGs(List<Vo_EntyUG> list)
    {
        if (ownUGs == null)
        {
            ownUGs = new List<Vo_EntyUG>();
        }
        ownUGs.Clear();
        if (ownUGsH == null)
        {
            ownUGsH = new Hashtable();
        }
        ownUGsH.Clear();

        foreach (Vo_EntyUG vo in list)
        {
            Vo_EntyUG vo_clone = vo.cloneVo();
            ownUGs.Add(vo_clone);
            ownUGsH.Add(vo_clone.ugId, vo_clone);
        }
    }

    /// <summary>
    /// Both Vo_Base overrides always throw, so this type cannot be copied through them.
    /// </summary>
    public override Vo_Base clone()
    {
        throw new Exception("clone() 未设置......");
    }

    public override Vo_Base clone2Info()
    {
        throw new Exception("clone2Info() 未设置......");
    }

    /**
	 * 获取与传入itemId相同的独占道具.
	 **/
    public Vo_EntyItem getOwnItem(String itemId)
    {
        // Returns null both when items were never built and when the id is absent.
        if (ownItemsH != null && ownItemsH.ContainsKey(itemId))
        {
            return (Vo_EntyItem)ownItemsH[itemId];
        }
        return null;
    }

    /**
	 * 获取当前女神信息
	 **/
    public Vo_EntyUG getCurrUG()
    {
        // A null, empty or unknown currGoddessId, or a UG table that was never built, all give
        // null.
        if (currGoddessId != null && currGoddessId.Length > 0 && ownUGsH != null && ownUGsH.ContainsKey(currGoddessId))
        {
            return (Vo_EntyUG)ownUGsH[currGoddessId];
        }
        return null;
    }

    /**
	 * 新手 ？
	 **/
    public bool novice()
    {

        // True only while times_completeTrack is below 1: 0 completed runs gives true, and 1 gives
        // false.
        if (times_completeTrack < 1)
        {
            return true;
        }
        return false;
    }
}
