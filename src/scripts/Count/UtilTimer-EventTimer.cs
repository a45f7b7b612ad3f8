/*
 * Holds a timer-callback delegate type and a test callback that logs the current UTC time, then
 * destroys the shared timer.
 */
using System;
using System.Timers;

/// <summary>
/// 定时处理一些事情
/// </summary>
public class EventTimer
{
	public delegate void EveTimeOut(System.Object source, ElapsedEventArgs e);
	
	public static void eventTest(System.Object source, ElapsedEventArgs e)
	{
		Logcat.LogWarning("!!!!!!!!!!!!!!!!!");
		Logcat.LogWarning(DateTime.UtcNow);
		UtilTimer.DestoryTimer();
	}
}
