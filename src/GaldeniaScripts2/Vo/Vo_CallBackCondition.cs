/*
 * Returns player info plus the item and player conditions for an action to the caller; clone
 * copies through DevTools.copy and clone2Info throws.
 */
using System.Collections.Generic;

public class Vo_CallBackCondition : Vo_Base
{
    public Vo_PlayerInfo voPlayerInfo;
    public List<Vo_EntyItem> itemCondition;
	public Vo_PlayerInfo playerCondition;
    public Vo_CallBackCondition()
        : base()
    { }

    public override Vo_Base clone() { Vo_CallBackCondition vo = new Vo_CallBackCondition(); DevTools.copy(this, vo); return vo; }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
