public class Vo_ItemCollect: Vo_Base
{
    public string itemId;
    public int countCondition;
    public int countHave;
    public Vo_ItemCollect()
        : base()
    { }
}
