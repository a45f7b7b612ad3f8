/// <summary>
/// Static holder for the current road type name, shared by every caller.
/// </summary>
public class Whiteboard
{
    public static string currRoadTypeName;
}
