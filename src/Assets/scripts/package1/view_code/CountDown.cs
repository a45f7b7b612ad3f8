/*
 * A timer that Clock checks on each tick. It holds a target time, aimTime, in Clock's Time.time
 * seconds. It calls optional delegates while it runs and once when it ends.
 */
using System;
using UnityEngine;

public class CountDown
{

	public const string timeTemplate_1 = "{0}:{1}:{2}";

	public const string timeTemplate_2 = "{0}{1}";
	
	public const string timeTemplate_3 = "0";

	public string objId;

	public string name;

	public float startTime = -1.0f;

	public float aimTime;

	public DE_RunInLoop deRunInLoop;

	public DE_RunOnDone deRunOnDone;
    //每一秒回调一次
	public DE_RunInSecond deRunOnSecond;

    //时间长度
    private TimeLen tl;
    
    /// <summary>
    /// Absolute target: startTime stays -1, so the delegates receive -1 as the elapsed time.
    /// </summary>
    public CountDown(float aimTime)
	{

		this.aimTime = aimTime;

	}
    //len 时间长度
	public CountDown (float len, bool b)

	{

        this.startTime = Clock.getInstance().getGMTTime();

        // Relative target: a length of 30 created at Clock time 100 gives aimTime 130.
        this.aimTime = startTime + len * Clock.tSecond;

        Logcat.Log(string.Format("[CountDown]startTime = {0} aimTime = {1} ",startTime,aimTime));

	}

	public virtual void reset()
	{
		
	}

	public virtual void runInLoop(float now)
	{

		float remind = this.remainingTime();

		if(deRunInLoop != null)

        {
			
			if(startTime > 0f)
            {
				deRunInLoop(now-this.startTime, remind, now);
			
			}else
            {

				deRunInLoop(-1f, remind, now);
			}
		}

		if(deRunOnSecond != null)
        {

			// Per-second throttle: the tick that creates tl only marks it. Once tl.getLen reports
			// at least one second, the delegate fires and tl is dropped. The next tick marks
			// again, so calls are about one second plus one tick apart.
			if(null == tl)
            {
			
				tl = new TimeLen();
			
				tl.mark(now);
			}

			if(tl.getLen(now) >= Clock.tSecond)
            {
			
				if(startTime > 0f)
                {
					deRunOnSecond(now - this.startTime, remind, now);
				}else
                {
					deRunOnSecond(-1f, remind, now);
				}

				tl = null;

			}
		}
	}

	public virtual void runOnDone(float now)
	{

		if(deRunOnDone != null)
        {

			deRunOnDone(now);
		}
	}

	public virtual bool isOverTime(float now)
	{

		return now - aimTime >= 0f;
	}

	public  virtual void updateAimTime(float continuedTime)
	{

		aimTime += continuedTime;

		// reset is empty here and lets subclasses react to a changed target.
		reset();
	}

	public  virtual void adjustmentAimTime(float newAimTime)
	{
		
		aimTime = newAimTime;
		
        reset();
	}

#region 生成时间字符串
	//获取剩余时间
	public virtual float remainingTime()
	{
        
		// Uses Clock's cached time rather than the now passed to the tick methods, and never
		// returns less than 0.
		float now = Clock.getInstance().getGMTTime();
		
		if(aimTime - now  > 0f)
        {
			return aimTime- now;
		}
        
		return 0f;
	}

	//计算并返回到目标时刻之前所剩的时间字符串
	public virtual string getCDStr4ACT()
	{
        
		float now = Clock.getInstance().getGMTTime();
		DateTime nDate = TimeGeter.getNow();
        
		DateTime aDate = TimeGeter.getNow().AddSeconds(aimTime - now);
        
		TimeSpan ret = aDate.Subtract(nDate);
		
		// Past one day, the hours take in the days and are not padded: 90061 seconds gives
		// "25:01:01", while 3661 seconds gives "01:01:01".
		if(ret.Days > 0)
			return string.Format(timeTemplate_1, 
			                     ret.Hours + ret.Days * 24,
			                     oneToTow(ret.Minutes),
			                     oneToTow(ret.Seconds));
		
		return string.Format(timeTemplate_1, 
		                     oneToTow(ret.Hours),
		                     oneToTow(ret.Minutes),
		                     oneToTow(ret.Seconds));
	}

	public string oneToTow(int str)
	{
		// Pads 0 to 9 with a leading zero: 5 becomes "05", while 12 stays "12".
		if(str < 10 && str >= 0)
			return string.Format(timeTemplate_2, timeTemplate_3, str.ToString());
		return 	str.ToString();
	}




	public delegate void DE_RunInLoop(float pass, float remind, float now);
	
	public delegate void DE_RunInSecond(float pass, float remind, float now);
	
	public delegate void DE_RunOnDone(float now);
#endregion
}
