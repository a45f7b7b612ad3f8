//时间长度:mark记下起点,getLen取到现在的长度
public class TimeLen
{
	/// <summary>
	/// Each clock has its own start mark, so the tick and the seconds overloads can be used side by
	/// side.
	/// </summary>
	private long markTicks;
	private float markTime;

	//以Ticks(TimeGeter/DateTime)计
	public void mark(long ticks)
	{
		markTicks = ticks;
	}

	//以秒(Time.time)计
	public void mark(float time)
	{
		markTime = time;
	}

	//距mark的毫秒数
	public long getLen(long ticks)
	{
		// One millisecond is 10,000 ticks, and any partial millisecond is dropped.
		return (ticks - markTicks) / System.TimeSpan.TicksPerMillisecond;
	}

	//距mark的秒数
	public float getLen(float time)
	{
		return time - markTime;
	}
}
