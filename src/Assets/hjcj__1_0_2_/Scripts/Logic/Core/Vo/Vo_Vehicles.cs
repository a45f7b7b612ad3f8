/*
 * Vehicle definition with base force and bonuses, a star value and a level cap; unlock_Num and
 * up_EachLvGold are kept in Cxor.SetVal form. The get_c_ methods clamp a level to 0..maxLevel.
 * They then add a term scaled by star, level and two Factory_ConstLoad constants to the base
 * value.
 */
using System;

[System.Serializable]
public class Vo_Vehicles : Vo_Base
{
    public string id;

    public string name;

    public string type;

    public string des;

    public int force;

    public int forceMax;

    public float goldBonus;

    public float propsBonus;

    public string experienceP_Id;

    public int experienceP_Num;

    public string unlock_Id;

    int unlock_Num_;
    public int star;

    public bool hide;

    public float sort;
    public int maxLevel;

    int up_EachLvGold_;

    public bool cockWire;

    public bool skill;//是否具有专属技能

    public bool rare;

    public int unlock_Num
    {
        get { return Cxor.GetVal(unlock_Num_); }
        set { unlock_Num_ = Cxor.SetVal(value); }
    }

    public int up_EachLvGold//每个等级需升级的金币数
    {
        get { return Cxor.GetVal(up_EachLvGold_); }
        set { up_EachLvGold_ = Cxor.SetVal(value); }
    }

    public Vo_Vehicles cloneVo()
    {
        Vo_Vehicles vo = new Vo_Vehicles();
        DevTools.copy(this, vo);
        vo.unlock_Num_ = this.unlock_Num_;
        vo.up_EachLvGold_ = this.up_EachLvGold_;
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

    /// <summary>
    /// False only when hide is set.
    /// </summary>
    public bool canUse()
    {
        if (hide)
        {
            return false;
        }
        return true;
    }

    public float get_c_totalGoldBonus(int lv)
    {
        if(lv<0)
        {
            lv = 0;
        }else if(lv>maxLevel)
        {
            lv = maxLevel;
        }
        Vo_ConstLoad cl = Factory_ConstLoad.instance.getCL();
        // Example: v_c_s_totalGold 0.1, star 2, v_c_totalGold 0.5, lv 3 and goldBonus 1 give
        // 0.1*2*0.5*3+1 = 1.3. At lv 0 the result is just goldBonus.
        float gb = cl.v_c_s_totalGold * star * cl.v_c_totalGold * lv + goldBonus;
        return gb;
    }

    public int get_c_totalForce(int lv)
    {
        if (lv < 0)
        {
            lv = 0;
        }
        else if (lv > maxLevel)
        {
            lv = maxLevel;
        }
        Vo_ConstLoad cl = Factory_ConstLoad.instance.getCL();
        // Math.Round rounds halves to even, so a total of 12.5 becomes 12 and 13.5 becomes 14.
        int f = (int)Math.Round(cl.v_c_s_force * star * cl.v_c_force * lv + force);
        return f;
    }

    public float get_c_totalBonusProps(int lv)//总道具加成
    {
        if (lv < 0)
        {
            lv = 0;
        }
        else if (lv > maxLevel)
        {
            lv = maxLevel;
        }
        Vo_ConstLoad cl = Factory_ConstLoad.instance.getCL();
        float bp = cl.v_c_s_bonusProps * star * cl.v_c_bonusProps * lv + propsBonus;
        return bp;
    }

    /// <summary>
    /// Returns -1 when to_Lv lies outside 1..maxLevel. Otherwise the cost is linear in the target
    /// level: up_EachLvGold 100 and to_Lv 3 give 300.
    /// </summary>
    public int getUpgradeGlod(int to_Lv)//升级所需的金币数
    {
        if(to_Lv<1)
        {
            return -1;
        }
        if(to_Lv>maxLevel)
        {
            return -1;
        }
        int requireGold = 0;
        requireGold = up_EachLvGold * to_Lv;
        return requireGold;
    }
}
