/// <summary>
/// Vo_Vector3 whose constructor presets id to the fixed string "O_T".
/// </summary>
public class Vo_Trigger : Vo_Vector3
{
    public Vo_Trigger()
    {
        id = "O_T";
    }
}
