/*
 * Holds a player's profile: identity, gold and scores, current role, vehicle, goddess and skin,
 * chest-opening timing, share and pay counters, and lists of owned vehicles, roles, items, goddess
 * entries, stages and tasks. cloneVo deep-copies those lists, so a copy can be edited apart from
 * the live player.
 */
using System;
using System.Collections.Generic;

[System.Serializable]

public class Vo_Player : Vo_Base
{
    public string playerId;//唯一标识
    public string palyerName;//用户名
    public string email;
    public string deviceIdentification;//内存保值key
    public string reserved;
    public int gold;//金币
    public int score;
    public int highestScore;
    /// <summary>
    /// creatTime is a DateTime struct, so each copy carries its own value.
    /// </summary>
    public DateTime creatTime;
    public string currRoleId;//当前选择id
    public string currVehicleId;//当前坐骑
    public string currGoddessId;
    public string skinId;
    public bool man;

    public int openChestDays;//第几天打破第一个宝箱商源
    public int openChestTimes;//一天打破宝箱次数
    public long recentlyOpenChestTime;//最近打破宝箱时间,毫秒格式UTC时间,UNIX时间戳
    public long openChestTime;//最近一次开启宝箱时间
    public long recentlySaveTime;

    public List<Vo_EntyVehicles> ownVehicles;//我拥的有坐骑
    public List<Vo_EntyRole> ownRoles;//已选角色
    public List<Vo_EntyItem> ownItems;
    public List<Vo_EntyUG> ownUGs;//已选方案
    public List<Vo_EntyStage> ownStages;
    public List<Vo_EntyTaskN> ownTaskNs;
    public int times_completeTrack;
    public int times_invitePlayer;
    public int times_shareAchievement;
    public int times_share;
    public int times_binding;
    public int times_pay;
    public bool getRewardFC;//get reward of first consumption

    public Vo_Player()
        :base()
    { }
    /// <summary>
    /// After DevTools.copy, each of the six owned lists that is not null is replaced with a new
    /// list of per-entry cloneVo copies. Adding, removing or editing entries on the clone therefore
    /// leaves this player untouched. A null list is not rebuilt.
    /// </summary>
    public Vo_Player cloneVo()
    {
        Vo_Player vo = new Vo_Player();
        DevTools.copy(this, vo);
        // Entries are cloned one by one in list order, so order and count match the source.
        if (this.ownItems != null)
        {
            vo.ownItems = new List<Vo_EntyItem>();
            foreach (Vo_EntyItem voEI in this.ownItems)
            {
                vo.ownItems.Add(voEI.cloneVo());
            }
        }
        if (this.ownRoles != null)
        {
            vo.ownRoles = new List<Vo_EntyRole>();
            foreach (Vo_EntyRole voER in this.ownRoles)
            {
                vo.ownRoles.Add(voER.cloneVo());
            }
        }
        if (this.ownStages != null)
        {
            vo.ownStages = new List<Vo_EntyStage>();
            foreach (Vo_EntyStage voES in this.ownStages)
            {
                vo.ownStages.Add(voES.cloneVo());
            }
        }
        if (this.ownUGs != null)
        {
            vo.ownUGs = new List<Vo_EntyUG>();
            foreach (Vo_EntyUG voUG in this.ownUGs)
            {
                vo.ownUGs.Add(voUG.cloneVo());
            }
        }
        if (this.ownVehicles != null)
        {
            vo.ownVehicles = new List<Vo_EntyVehicles>();
            foreach (Vo_EntyVehicles voEV in this.ownVehicles)
            {
                vo.ownVehicles.Add(voEV.cloneVo());
            }
        }
        if (this.ownTaskNs != null)
        {
            vo.ownTaskNs = new List<Vo_EntyTaskN>();
            foreach (Vo_EntyTaskN voEtaskN in this.ownTaskNs)
            {
                vo.ownTaskNs.Add(voEtaskN.cloneVo());
            }
        }
        return vo;
    }

    /// <summary>
    /// Returns the deep copy from cloneVo when the player is reached through a Vo_Base reference.
    /// </summary>
    public override Vo_Base clone() { return cloneVo(); }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
