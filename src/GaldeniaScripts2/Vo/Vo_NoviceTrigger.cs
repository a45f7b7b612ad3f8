/// <summary>
/// A positioned trigger from Vo_Vector3 with text, a name and an inputMove value.
/// </summary>
public class Vo_NoviceTrigger : Vo_Vector3
{
    public string des;
    public string name;
    public int inputMove;
    public Vo_NoviceTrigger()
        : base()
    { }
    public Vo_NoviceTrigger cloneVo()
    {
        Vo_NoviceTrigger vo= new Vo_NoviceTrigger();
        DevTools.copy(this, vo);
        return vo;
    }
}
