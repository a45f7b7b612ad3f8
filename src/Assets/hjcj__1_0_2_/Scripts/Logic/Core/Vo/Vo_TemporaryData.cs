/*
 * Holds per-run state: score and gold kept in Cxor.SetVal form behind properties, counters of
 * in-run actions, obtained items and the active task list. cloneVOTD and cloneVOTD4C build a fresh
 * instance, copy the fields, then add clones of the tasks; only cloneVOTD also clones the obtained
 * items. getNum_resurrection derives a resurrection cost from the run's counter and a constant
 * from Factory_ConstLoad.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class Vo_TemporaryData : Vo_Base
{
    float score_;

    float gold_;

    public int force;//体力

    public int forceMax;//体力上限

    public Hashtable obtainItems;//获得物品列表

    public bool usingVehicles;//是否使用坐骑(临时)

    public bool usedVehicles;//是否使用坐骑(永久)

    public bool usingGoddess;//是否使用女神

    public int batter;//当前电池数量(临时)

    public int batterMax;//电池上限(临时)

    public int batterTotal;//累计收集电池数(临时)

    public bool isBatter;//是否开电池体质(临时)

    public float lastBatterTime;//上次开电池时间(临时)

    public String currStageId;//本次跑图ID

    public List<Vo_TaskN> taskns = new List<Vo_TaskN>();//当前任务列表

    public String roleStatus;//当前角色状态

    public int star;//星星数量

    public int scoreMax;//历史最高得分(临时)

    public bool victory;//胜利?失败!

    public int times_twoJump;

    public int times_collisionDO;

    public int times_stampede;

    public int times_resurrection;

    public int times_usedVehicles;

    public int times_usedVInitiative;

    public int times_useGoddess;

    public int times_perseverance;

    public int times_useDJ18;

    public float scoreAddition;

    public float goldAddition_v;

    public String currVId;

    public String currRId;

    public bool noviceMode;

    public bool firstAppear;
    public string collisionObjId;

    public float gold
    {
        get { return Cxor.GetVal(gold_); }
        set { gold_ = Cxor.SetVal(value); }
    }

    public float score
    {
        get { return Cxor.GetVal(score_); }
        set { score_ = Cxor.SetVal(value); }
    }

    /// <summary>
    /// Only this constructor creates obtainItems; the parameterless one leaves it null. Gold and
    /// score are written through their properties, so their stored forms start as SetVal(0).
    /// </summary>
    public Vo_TemporaryData(int stageScoreMax, int forceMT)
    {
        if (obtainItems == null)
        {
            obtainItems = new Hashtable();
        }

        scoreMax = stageScoreMax;
        gold = 0;
        score = 0;
    }

    public Vo_TemporaryData()
    { }

    public Vo_TemporaryData cloneVOTD(int stageScoreMax, int forceMT)
    {
        Vo_TemporaryData vo = new Vo_TemporaryData(stageScoreMax, forceMT);
        // This assigns scoreMax on the source instance, not on vo, so calling either clone method
        // also changes the original's scoreMax.
        scoreMax = stageScoreMax;
        DevTools.copy(this, vo);
        // The backing fields are copied as stored, so the values skip a GetVal/SetVal round trip.
        vo.gold_ = this.gold_;
        vo.score_ = this.score_;
        if (obtainItems != null && obtainItems.Count > 0)
        {
            // Each obtained item is added again under the same key as a Vo_EntyItem clone. A value
            // of any other type fails the cast.
            foreach (DictionaryEntry de in obtainItems)
            {
                Vo_EntyItem vo_ti = (Vo_EntyItem)de.Value;
                vo.obtainItems.Add(de.Key, vo_ti.cloneVo());
            }
        }
        if (taskns.Count > 0)
        {
            foreach (Vo_TaskN tn in taskns)
            {
                vo.taskns.Add(tn.cloneVo());
            }
        }
        return vo;
    }

    /// <summary>
    /// Same as cloneVOTD, except that obtained items are not copied.
    /// </summary>
    public Vo_TemporaryData cloneVOTD4C(int stageScoreMax, int forceMT)
    {
        Vo_TemporaryData vo = new Vo_TemporaryData(stageScoreMax, forceMT);
        scoreMax = stageScoreMax;
        DevTools.copy(this, vo);
        vo.gold_ = this.gold_;
        vo.score_ = this.score_;
        if (taskns.Count > 0)
        {
            foreach (Vo_TaskN tn in taskns)
            {
                vo.taskns.Add(tn.cloneVo());
            }
        }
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
    /// 当前复活$费用 = $c_resurrection$^( 当前复活的次数 ) 
    /// </summary>
    /// <returns></returns>
    public int getNum_resurrection()
    {
        // Needs Factory_ConstLoad to be loaded first. With c_resurrection 2 and times_resurrection
        // 3 the cost is 2^3 = 8; with 0 resurrections it is 1.
        Vo_ConstLoad cl = Factory_ConstLoad.instance.getCL();
        int l_c = cl.c_resurrection;
        return (int)Math.Pow(l_c, this.times_resurrection);
    }
}
