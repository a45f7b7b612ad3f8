/// <summary>
/// Binds the generic Top_Loader to Vo_TopData without adding behaviour.
/// </summary>
public class Top_Loader_Impl:Top_Loader<Vo_TopData>
{
	public Top_Loader_Impl ()
	{
	}
}
