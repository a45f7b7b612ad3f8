/*
 * Role record combining template values (force, bonuses, skill data, X/Y/Z floats) with per-player
 * state (level, lockTime, unlock, experienceNum). unlock_Num is kept in Cxor.SetVal form. cloneVo
 * copies the record, and fillVoInfo can then overlay a player's Vo_EntyRole state.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Vo_Role : Vo_Base
{

    public string roleId;

    public string skinId;

    public string name;

    public string desc;

    public string img;

    public string roteType;

    public string stauts;

    public int force;

    public float goldBonus;

    public float propsBonus;

    public string experienceP_Id;

    public int experienceP_Num;

    public string unlock_Id;


    int unlock_Num_;
    public int level;

    public long lockTime;

    public bool unlock;

    public int experienceNum;

    public bool hide;

    public float scoreBonus;

    public int levelMax;

    public string passiveSkillId;

    public int psAddTimes;

    public int psForce;

    public bool activeSkills;

    public string psDes;

    public string asDes;

    public int openPSLevel;
    public float sort;
    public bool cockWire = false;

    public bool rare = false;

    public float X;

    public float Y;

    public float Z;

    public int unlock_Num
    {
        get { return Cxor.GetVal(unlock_Num_); }
        set { unlock_Num_ = Cxor.SetVal(value); }
    }
    public Vo_Role()
    {
    }

    public Vo_Role cloneVo()
    {
        Vo_Role vo = new Vo_Role();
        DevTools.copy(this, vo);
        // The stored form is copied directly, so unlock_Num reads the same on the clone.
        vo.unlock_Num_ = this.unlock_Num_;
        return vo;
    }

    /// <summary>
    /// Only these seven fields come from the player record. Bonuses, skills and the other template
    /// values keep whatever this instance already held.
    /// </summary>
    public void fillVoInfo(Vo_EntyRole vo)
    {
        roleId = vo.roleId;
        skinId = vo.skinId;
        img = vo.img;
        level = vo.level;
        lockTime = vo.lockTime;
        unlock = vo.unlock;
        experienceNum = vo.experienceNum;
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
