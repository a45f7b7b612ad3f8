/// <summary>
/// Has no fields of its own; clone copies through DevTools.copy, and clone2Info throws.
/// </summary>
public class Vo_Medal : Vo_Base
{
    public Vo_Medal()
        : base()
    { }

    public override Vo_Base clone() { Vo_Medal vo = new Vo_Medal(); DevTools.copy(this, vo); return vo; }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
