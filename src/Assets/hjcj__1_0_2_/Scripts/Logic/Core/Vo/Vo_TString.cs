/*
 * Key and value string pair with no copy method; both Vo_Base clone overrides throw.
 */
using System;

public class Vo_TString : Vo_Base
{
    public string tKey;

    public string tValue;

    public Vo_TString()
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
