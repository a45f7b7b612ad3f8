/*
 * Pairs an item id with a count, used both for stacks a player owns and for requirement lists.
 */
using System;
[System.Serializable]
public class Vo_EntyItem: Vo_Base
{
    public string itemId;
    public int count;

    public Vo_EntyItem()
        :base()
    { }
    public Vo_EntyItem(string item_Id, int item_count)
    {
        itemId = item_Id;
        count = item_count;
    }
    /// <summary>
    /// Returns a separate object, so changing the copy's count leaves the source entry untouched.
    /// </summary>
    public Vo_EntyItem cloneVo()
    {
        Vo_EntyItem voE=new Vo_EntyItem();
        DevTools.copy(this, voE);
        return voE;
    }

    public override Vo_Base clone() { return cloneVo(); }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
