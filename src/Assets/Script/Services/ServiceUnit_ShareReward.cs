/// <summary>
/// Looks up the reward for a number of consecutive share days in Factory_ShareReward, returning its
/// cloneVo result or null.
/// </summary>
public  class ServiceUnit_ShareReward : ServiceUnit_Base
{
	public ServiceUnit_ShareReward(ServiceArchive sa) : base(sa) {}

	/*根据连续分享的天数获计算获得奖励奖杯数*/
	public Vo_ShareReward getShareReward(int consecutiveDays)
	{
		Vo_ShareReward shareReward = Factory_ShareReward.instance.getShareReward(consecutiveDays);
		if(shareReward != null)
		{
			return shareReward.cloneVo();
		}
		return null;
	}
}
