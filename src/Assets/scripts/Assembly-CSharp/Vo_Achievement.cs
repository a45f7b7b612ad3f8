/*
 * Achievement record copied through DevTools.copy; clone2Info always throws.
 */
using UnityEngine;

public class Vo_Achievement : Vo_Base
{
    public string id;
    public string name;
    public string des;

    public override Vo_Base clone() { Vo_Achievement vo = new Vo_Achievement(); DevTools.copy(this, vo); return vo; }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
