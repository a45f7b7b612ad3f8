/*
 * Describes a road layout: a two-dimensional grid of Vo_Road lists plus identifying strings, a
 * speed and tris. It has no copy method, and both clone overrides throw.
 */
using System;
using System.Collections.Generic;

public class Vo_RoadType : Vo_Base
{
    public List<Vo_Road>[,] roadModel;

    public String roadType;

    public String roadeStage;

    public String sceneType;

    public String roadId;

    public String nextRID;

    public String groupNo;

    public float speed;

    public int tris;

    public Vo_RoadType()
    {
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
