/*
 * Counts gem lottery spins in a static counter shared across the process. It turns that count into
 * the next spin's gem cost and a probability bonus, using Service's constant data. It also maps
 * reward ids to display type numbers.
 */
using UnityEngine;

public class Control_TurnTable {
    //转盘次数
    private static int tt_times_Lottery = 0;

    //重置钻石抽奖转盘次数
    public static int tt_resetTimesLottery()
    {
        tt_times_Lottery = 0;
        return tt_times_Lottery;
    }
    
    //增加转盘次数
    public static int tt_addTimesLottery()
    {
        tt_times_Lottery ++;
        return tt_times_Lottery;
    }
    
    //获取转盘次数
    public static int tt_getTimesLottery()
    {
        return tt_times_Lottery;
    }
    
    //计算砖石抽奖的花费
    public static int tt_gemLotteryConsume()
    {
        Vo_ConstLoad cl = Service.instance.f_getConstLoad();
        // Cost grows linearly: with turnTableGem 10 and turnTableGemAcc 5, after two spins the
        // next costs 10 + 2 * 5 = 20.
        return cl.turnTableGem + tt_times_Lottery * cl.turnTableGemAcc;
    }
    
    //计算砖石抽奖中物品得概率增加值
    public static float tt_gemLotteryCAdd4V()
    {
        Vo_ConstLoad cl = Service.instance.f_getConstLoad();
        return tt_getTimesLottery() * cl.turnTableGemCAdd4V;
    }
    
    //显示砖石抽奖ZJ_13战斗界面隐藏任务要求
    public static bool tt_gemLottery4ShowZJ13()
    {
        bool unv13 = !Service.instance.v_ownV("ZJ_13");
        bool unDJ7 = !Service.instance.item_ownItem("DJ_7", 1);
        bool lt = Service.instance.da_todayAwardsSurplusAwards() < 1;
        // True only when the player lacks the V ZJ_13, item_ownItem reports no DJ_7 for a count of
        // 1, and today's remaining awards are below one.
        bool sr = unv13 && unDJ7 && lt;
        return sr;
    }
    
    //转弯奖励ID转化TYPE
    public static int tt_rewardId2Type(string rewardId)
    {
        // 0钻石1中级2高级3媚药4C级5点券6现金7RMB8PTB9圣杯
        if (rewardId != null && rewardId.Length > 0)
        {
            // Exact ids are checked before the Contains tests, so DJ_13, DJ_12, DJ_15, R_14 and
            // R_15 never reach the generic cases. Null, empty and unmatched ids give 0, the same
            // as DJ_13.
            if (rewardId.Equals("DJ_13"))
            {
                return 0;
            }else if (rewardId.Equals("ZJ_13"))
            {
                return 2;
            }else if (rewardId.Equals("R_14"))
            {
                return 3;
            }else if (rewardId.Equals("DJ_12"))
            {
                return 5;
            }else if (rewardId.Equals("RMB_50"))
            {
                return 6;
            }else if (rewardId.Equals("R_15"))
            {
                return 7;
            }else if (rewardId.Equals("DJ_15"))
            {
                return 9;
            }else if (rewardId.Contains("DJ_"))
            {
                return 1;
            }else if (rewardId.Contains("ZJ_"))
            {
                return 4;
            }else if (rewardId.Contains("R_"))
            {
                return 8;
            }
        }
        return 0;
    }
}
