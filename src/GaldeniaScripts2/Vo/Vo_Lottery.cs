public class Vo_Lottery : Vo_Base
{
    public string id;
    public int days;

    public int times;
    public Vo_Lottery()
        :base()
    { }
}
