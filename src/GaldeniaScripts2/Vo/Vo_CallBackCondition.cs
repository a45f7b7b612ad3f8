using System.Collections.Generic;

public class Vo_CallBackCondition : Vo_Base
{
    public Vo_PlayerInfo voPlayerInfo;
    public List<Vo_EntyItem> itemCondition;
	public Vo_PlayerInfo playerCondition;
    public Vo_CallBackCondition()
        : base()
    { }
}
