public class Vo_Medal : Vo_Base
{
    public Vo_Medal()
        : base()
    { }
}
