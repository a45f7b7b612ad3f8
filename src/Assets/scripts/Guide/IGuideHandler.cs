//新手引导的一环:前后相连,可回放
public interface IGuideHandler
{
	IGuideHandler m_NextHandler { get; set; }
	IGuideHandler m_PrevHandler { get; set; }
	bool PlayBack();
}
