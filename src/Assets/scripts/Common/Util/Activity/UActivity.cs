/*
 * Keeps a per-campaign counter and award flag in PlayerPrefs, each keyed by the campaign start
 * time as a UTC file time. tryDoActivity_ACT3 adds counts for "DJ_13" only inside the "ACT_3"
 * window. Adding to the count resets the award flag to 0, and clearing sets the count to 0 and the
 * flag to 1.
 */
using UnityEngine;
using System;

public class UActivity
{
    /// <summary>
    /// Both formats take the start time's ToFileTimeUtc value, so each start time gets its own pair
    /// of keys.
    /// </summary>
    private const string Key_Act3_count = "Key_Act3_count_{0}";//活动流水
    private const string Key_Act3_Award = "Key_Act3_Award_{0}";//状态

    /// <summary>
    /// 统计
    /// </summary>
    /// <param name="count"></param>
    public static void set_Activity_back_count(int count, DateTime dateTime_start)
    {
        // Accumulates: a stored 5 plus a count of 3 writes 8.
        count = get_Activity_back_count(dateTime_start) + count;
        string key1 = string.Format(Key_Act3_count, dateTime_start.ToFileTimeUtc().ToString());
        PlayerPrefs.SetInt(key1, count);
        // Any new count marks the award as not yet taken.
        set_Activity_back_getaward(0, dateTime_start);
    }

    /// <summary>
    /// 获取活动累计数量
    /// </summary>
    public static int get_Activity_back_count(DateTime dateTime_start)
    {
        string key1 = string.Format(Key_Act3_count, dateTime_start.ToFileTimeUtc().ToString());
        return PlayerPrefs.GetInt(key1, 0);
    }

    /// <summary>
    /// 清空
    /// </summary>
    public static void activity_back_clear(DateTime dateTime_start)
    {
        string key1 = string.Format(Key_Act3_count, dateTime_start.ToFileTimeUtc().ToString());
        PlayerPrefs.SetInt(key1, 0);
        // Clearing marks the award as taken.
        set_Activity_back_getaward(1, dateTime_start);
    }

    /// <summary>
    /// 记录奖励领取状态
    /// </summary>
    public static void set_Activity_back_getaward(int value, DateTime dateTime_start)
    {
        string key1 = string.Format(Key_Act3_Award, dateTime_start.ToFileTimeUtc().ToString());
        PlayerPrefs.SetInt(key1, value);
    }

    /// <summary>
    /// 奖励领取状态
    /// </summary>
    public static bool is_Activity_back_isGetAward(DateTime dateTime_start)
    {
        string key1 = string.Format(Key_Act3_Award, dateTime_start.ToFileTimeUtc().ToString());
        // Only a stored 1 counts as taken; a missing key reads as 0.
        return PlayerPrefs.GetInt(key1, 0) == 1;
    }

    /// <summary>
    /// 尝试完成campaign3
    /// </summary>
    public static void tryDoActivity_ACT3(string itemXID, int count)
    {
        Vo_Activity vo = Factory_Activity.instance.getActivity("ACT_3");
        // Other items, or a missing ACT_3 activity, change nothing.
        if (itemXID == "DJ_13" && vo != null)
        {
            // DateTime.Parse throws FormatException on a startDate it cannot read.
            DateTime dateTime_start = DateTime.Parse(vo.startDate);
            DateTime dateTime_end = dateTime_start.AddDays(vo.days);
            DateTime dt = TimeGeter.getNow();
            // The start instant itself is excluded and the end is included. With days = 7, a time
            // exactly at the start is ignored and one at start plus 7 days is counted.
            if (dt > dateTime_start && dt <= dateTime_end)
            {
                set_Activity_back_count(count, dateTime_start);
            }
        }
    }
}
