/// <summary>
/// Looks up the speed item for a stage id and road number in Factory_RoadSpeed, returning its
/// cloneVo result or null when none exists.
/// </summary>
public  class ServiceUnit_RoadSpeed : ServiceUnit_Base
{
	
	public ServiceUnit_RoadSpeed(ServiceArchive sa) : base(sa) {}

	/*获取阶段的RoadSpeedItem*/
	public Vo_RoadSpeedItem getRoadSpeedItem(string stageId, string roadNum)
	{
		Vo_RoadSpeedItem vo = Factory_RoadSpeed.instance.getRoadSpeedItem(stageId, roadNum);
		if(vo != null)
		{
			return vo.cloneVo();
		}
		return null;
	}
}
