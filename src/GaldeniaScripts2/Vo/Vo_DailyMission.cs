/*
 * Has no fields of its own; clone returns a fresh Vo_DailyMission filled by DevTools.copy, and
 * clone2Info throws.
 */
using System;
[System.Serializable]
public class Vo_DailyMission: Vo_Base
{
    public Vo_DailyMission()
        : base()
    { }

    public override Vo_Base clone() { Vo_DailyMission vo = new Vo_DailyMission(); DevTools.copy(this, vo); return vo; }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
