/*
 * Abstract sign-in table in which entry N gives the award count for day N of a streak. Subclasses
 * supply the PlayerPrefs keys, the clock and default loading. sign writes the date, the streak and
 * a zeroed claim count. The other methods read those keys back, so a skipped day breaks the
 * streak.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

//每日签到:第N天(连续签到N天)可领的奖励次数是第N个Vo_DA的signDaysCount,签满后一直是最后一天的;
//签到时间(Ticks)、连续签到天数(BASE64字符串)、今天已领次数存在PlayerPrefs里子类各自的key下
public abstract class IDailyAwards : List<Vo_DA>, IReadDefault
{
	public abstract string getKEY_Sign_Time();
	public abstract string getKEY_Sign_Days();
	public abstract string getKEY_Sign_TDCount();
	public abstract long getUTCTime();
	public abstract DateTime getUTCDateTime();
	public abstract void readDefault(AssetBundleRes assetBundle);

	//签到:今天第一次签时,昨天签过则连续天数+1,断签则从1算起,今天已领次数清零;返回新的连续天数,今天已签过返回0
	public int sign()
	{
		DateTime today = getUTCDateTime().Date;
		DateTime last = getSignDate();
		if (last == today)
		{
			return 0;
		}
		// Signing the day after the last sign-in extends the streak: a stored 3 signed yesterday
		// becomes 4. Any gap restarts the streak at 1.
		int days = last == today.AddDays(-1) ? getSignConsecutiveDays() + 1 : 1;
		PlayerPrefs.SetString(getKEY_Sign_Time(), getUTCTime().ToString());
		// The streak is stored as Base64 of its decimal text, which getSignConsecutiveDays
		// decodes.
		PlayerPrefs.SetString(getKEY_Sign_Days(), Convert.ToBase64String(Encoding.UTF8.GetBytes(days.ToString())));
		PlayerPrefs.SetInt(getKEY_Sign_TDCount(), 0);
		return days;
	}

	//连续签到天数;最后一次签到早于昨天(已断签)时为0
	public int getSignConsecutiveDays()
	{
		if (getSignDate() < getUTCDateTime().Date.AddDays(-1))
		{
			return 0;
		}
		int days;
		string s = PlayerPrefs.GetString(getKEY_Sign_Days(), string.Empty);
		try
		{
			// A stored value that isn't valid Base64, or doesn't decode to a number, reads as 0.
			s = Encoding.UTF8.GetString(Convert.FromBase64String(s));
		}
		catch (FormatException)
		{
			return 0;
		}
		return int.TryParse(s, out days) ? days : 0;
	}

	//今天还能领的次数:今天签了到才有
	public int todayAwardsSurplusAwards()
	{
		int days = getSignConsecutiveDays();
		if (getSignDate() != getUTCDateTime().Date || days < 1 || Count == 0)
		{
			return 0;
		}
		// The entry index is capped at the last entry: with 5 entries, a 7-day streak uses the
		// fifth. Claims already made are subtracted, and the result never goes below 0.
		return Math.Max(this[Math.Min(days, Count) - 1].signDaysCount - PlayerPrefs.GetInt(getKEY_Sign_TDCount(), 0), 0);
	}

	//领今天的一次
	public bool try2ReceiveTodayAwards()
	{
		return receive(1);
	}

	//领今天剩下的全部
	public bool try2ReceiveTodayAwards_All()
	{
		return receive(todayAwardsSurplusAwards());
	}

	private bool receive(int n)
	{
		// Partial claims are refused: asking for none, or for more than remains, changes nothing.
		if (n < 1 || todayAwardsSurplusAwards() < n)
		{
			return false;
		}
		PlayerPrefs.SetInt(getKEY_Sign_TDCount(), PlayerPrefs.GetInt(getKEY_Sign_TDCount(), 0) + n);
		return true;
	}

	//每天的奖励
	public List<Vo_DAInfo> getDailyAwards()
	{
		List<Vo_DAInfo> l = new List<Vo_DAInfo>();
		foreach (Vo_DA va in this)
		{
			l.Add(new Vo_DAInfo(va));
		}
		return l;
	}

	//最后一次签到的日期,没签过为DateTime.MinValue
	private DateTime getSignDate()
	{
		long t;
		// Missing, unparsable or out-of-range ticks count as never signed.
		if (!long.TryParse(PlayerPrefs.GetString(getKEY_Sign_Time(), string.Empty), out t) || t < DateTime.MinValue.Ticks || t > DateTime.MaxValue.Ticks)
		{
			return DateTime.MinValue;
		}
		return new DateTime(t).Date;
	}
}
