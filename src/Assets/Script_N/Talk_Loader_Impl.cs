/// <summary>
/// Binds the generic Talk_Loader to Vo_TalkData without adding behaviour.
/// </summary>
public class Talk_Loader_Impl:Talk_Loader<Vo_TalkData>
{
	public Talk_Loader_Impl ()
	{
	}
}
