/// <summary>
/// Factory with no data; only the base constructor's Init() call runs.
/// </summary>
public class Factory_Achievement : Factory_Base
{
    public Factory_Achievement()
    { }
}
