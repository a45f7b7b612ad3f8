/*
 * Returns the current local or UTC time, or its Ticks, counted in 100-nanosecond intervals.
 */
using System;

public class TimeGeter
{
    public static DateTime getNow()
    {
        return DateTime.Now;
    }

    public static DateTime getUTCNow()
    {
        return DateTime.UtcNow;
    }

    public static long getLongNow()
    {
        return getNow().Ticks;
    }

    public static long getUTCLongNow()
    {
        return getUTCNow().Ticks;
    }
}
