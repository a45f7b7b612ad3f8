/*
 * Pairs a road number with a speed value. cloneVo gives a field copy through DevTools.copy, while
 * the Vo_Base clone overrides always throw.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Vo_RoadSpeedItem : Vo_Base
{
    public int roadNum;

    public float speed;

    public Vo_RoadSpeedItem() { }
    public Vo_RoadSpeedItem cloneVo()
    {
        Vo_RoadSpeedItem vo = new Vo_RoadSpeedItem();
        DevTools.copy(this, vo);
        return vo;
    }
    public override Vo_Base clone()
    {
        throw new Exception("clone()未设置......");
    }
    public override Vo_Base clone2Info()
    {
        throw new Exception("clone2Info()未设置......");
    }
}
