/// <summary>
/// Holds an id with days and times counts; clone copies through DevTools.copy, and clone2Info
/// throws.
/// </summary>
public class Vo_Lottery : Vo_Base
{
    public string id;
    public int days;

    public int times;
    public Vo_Lottery()
        :base()
    { }

    public override Vo_Base clone() { Vo_Lottery vo = new Vo_Lottery(); DevTools.copy(this, vo); return vo; }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
