/*
 * DestoryTimer can be called repeatedly: after the first call, timer is null and nothing happens.
 */
using System.Timers;

//定时器(System.Timers),到时回调EventTimer里的方法
public class UtilTimer
{
	public static Timer timer;

	//停掉并释放定时器
	public static void DestoryTimer()
	{
		if (timer != null)
		{
			timer.Stop();
			timer.Dispose();
			timer = null;
		}
	}
}
