/*
 * Copies an achievement's fields through GenricUtil.copy, then assigns param directly.
 */
using UnityEngine;

public class Vo_AchievementInfo<T> : Vo_Achievement<T>
{
    public Vo_AchievementInfo(Vo_Achievement<T> t)
    {
        GenricUtil.copy<Vo_Achievement<T>>(t, this);
        param = t.param;
    }
}
