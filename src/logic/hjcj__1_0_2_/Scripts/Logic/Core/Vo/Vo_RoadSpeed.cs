/*
 * Lists Vo_RoadSpeedItem road and speed pairs for one stageId. It has no copy method, and both
 * clone overrides throw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
[System.Serializable]
public class Vo_RoadSpeed : Vo_Base
{
    public string stageId;

    public List<Vo_RoadSpeedItem> rsList;

    public Vo_RoadSpeed() { }
    public override Vo_Base clone()
    {
        throw new Exception("clone()未设置......");
    }
    public override Vo_Base clone2Info()
    {
        throw new Exception("clone2Info()未设置......");
    }
}
