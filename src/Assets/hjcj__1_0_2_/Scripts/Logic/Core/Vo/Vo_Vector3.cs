/*
 * Serializable id plus X, Y and Z floats. Both Vo_Base clone overrides throw, and subclasses such
 * as Vo_Trigger inherit that.
 */
using System;
[System.Serializable]
public class Vo_Vector3 : Vo_Base
{
    public string id;
    public float X;
    public float Y;
    public float Z;
    public Vo_Vector3() { }
    public override Vo_Base clone()
    {
        throw new Exception("clone()未设置......");
    }
    public override Vo_Base clone2Info()
    {
        throw new Exception("clone2Info()未设置......");
    }
}
