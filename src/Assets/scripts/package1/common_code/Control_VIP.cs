/*
 * Static pass-throughs to Service for whether the VIP reward can be claimed and for its date
 * value.
 */
using UnityEngine;

public class Control_VIP {

    public Control_VIP()
    {

    }

    //领取VIP砖石
    public static bool canReward()
    {
        return Service.instance.vip_canReward();
    }
    
    //终极砖石领取时间换算成日期
    public static int getDateTimeR()
    {
        return Service.instance.vip_getDateTimeR();
    }
}
