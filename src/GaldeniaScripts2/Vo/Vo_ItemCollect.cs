/// <summary>
/// Pairs an item id with how many are needed and how many the player has; clone2Info throws.
/// </summary>
public class Vo_ItemCollect: Vo_Base
{
    public string itemId;
    public int countCondition;
    public int countHave;
    public Vo_ItemCollect()
        : base()
    { }

    public override Vo_Base clone() { Vo_ItemCollect vo = new Vo_ItemCollect(); DevTools.copy(this, vo); return vo; }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
