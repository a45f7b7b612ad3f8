/*
 * One achievement record, generic over the type of its param value.
 */
using UnityEngine;

public class Vo_Achievement<T>
{
    public int id;
    public string name;
    public string desc;
    public T param;
    public bool isUnlock;
    public bool isHide;

    public Vo_Achievement()
    {
    }

    /// <summary>
    /// Leaves param at its default value; Vo_AchievementInfo assigns it separately in its own
    /// constructor.
    /// </summary>
    public Vo_Achievement(int id, string name, string desc, bool isUnlock, bool isHide)
    {
        this.id = id;
        this.name = name;
        this.desc = desc;
        this.isUnlock = isUnlock;
        this.isHide = isHide;
    }
}
