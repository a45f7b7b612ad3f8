/*
 * Record with three private callback references; clone uses DevTools.copy and clone2Info always
 * throws.
 */
using UnityEngine;

public class Vo_CallBackAction : Vo_Base
{
    Vo_CallBackChange voCBC;
    Vo_CallBackList voCBL;
    Vo_CallBackCondition voCBCo;

    public override Vo_Base clone() { Vo_CallBackAction vo = new Vo_CallBackAction(); DevTools.copy(this, vo); return vo; }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
