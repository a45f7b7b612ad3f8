/*
 * Two daily-award sources built on IDailyAwards. Each supplies its own PlayerPrefs key names and
 * UTC clock through overrides. Its readDefault rebuilds the entry set from a JSON TextAsset in an
 * asset bundle: it clears the set, then adds each Vo_DA. Daily_VIP_Reward also keeps a VIP expiry
 * time and a reward counter in PlayerPrefs. setRewardDateTime extends that expiry, canReward tests
 * it against TimeGeter.getNow, and getVIPRewards hands out copies from Factory_VIPReward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Daily_TaskN:IDailyAwards
{
	/// <summary>
	/// Key names handed to the base class through the getKEY_ overrides. They differ from
	/// Daily_VIP_Reward's names, so the two sign-in records use separate PlayerPrefs entries.
	/// </summary>
	private const string KEY_D_TASKN_Sign_Time="KEY_D_TASKN_Sign";
	private const string KEY_D_TASKN_Sign_Days="KEY_D_TASKN_Sign_Days";
	private const string KEY_D_TASKN_Sign_TDCount="KEY_D_TASKN_Sign_TDCount";
	
	public Daily_TaskN()
	{
		
	}
	
	public override string getKEY_Sign_Time()
	{
		return KEY_D_TASKN_Sign_Time;
	}
	
	public override string getKEY_Sign_Days()
	{
		return KEY_D_TASKN_Sign_Days;
	}
	
	public override string getKEY_Sign_TDCount()
	{
		return KEY_D_TASKN_Sign_TDCount;
	}

	public override long getUTCTime()
	{
		return TimeGeter.getUTCLongNow ();
	}

	public override DateTime getUTCDateTime()
	{
		return TimeGeter.getUTCNow ();
	}
	
	public override void readDefault(AssetBundleRes assetBundle)
	{
		// A null bundle leaves the current entries untouched.
		if(assetBundle!=null)
		{
			TextAsset ta=assetBundle.Load(getAssetName()) as TextAsset;
			readDefault(ta.text);
			ta=null;
		}
	}
	
	private string getAssetName()
	{
		return "TaskN_Daily";
	}
	
	private void readDefault(string ta)
	{
		DailyAwards4Local dataJS=JsonTooles.read<DailyAwards4Local>(ta);
		Clear();
		foreach(Vo_DA da in dataJS)
		{
			Add(da);
		}
	}
}


public class Daily_VIP_Reward:IDailyAwards
{
	private const string KEY_DVIPR_Sign_Time="KEY_DVIPR_Sign";
	private const string KEY_DVIPR_Sign_Days="KEY_DVIPR_Sign_Days";
	private const string KEY_DVIPR_Sign_TDCount="KEY_DVIPR_Sign_TDCount";
	//VIP
	private const string KEY_VIP_DateTimeR="KEY_VIP_DateTimeR";
	private const string KEY_VIP_RewardTimes="KEY_VIP_RewardTimes";
	
	public Daily_VIP_Reward()
	{
		
	}

	public override string getKEY_Sign_Time()
	{
		return KEY_DVIPR_Sign_Time;
	}
	
	public override string getKEY_Sign_Days()
	{
		return KEY_DVIPR_Sign_Days;
	}
	
	public override string getKEY_Sign_TDCount()
	{
		return KEY_DVIPR_Sign_TDCount;
	}
	
	public override long getUTCTime()
	{
		return TimeGeter.getUTCLongNow ();
	}
	
	public override DateTime getUTCDateTime()
	{
		return TimeGeter.getUTCNow ();
	}

	public override void readDefault(AssetBundleRes assetBundle)
	{
		if(assetBundle!=null)
		{
			TextAsset ta=assetBundle.Load(getAssetName()) as TextAsset;
			readDefault(ta.text);
			ta=null;
		}
	}
	
	private string getAssetName()
	{
		return "DailyVIPReward";
	}
	
	private void readDefault(string ta)
	{
		DailyAwards4Local dataJS=JsonTooles.read<DailyAwards4Local>(ta);
		Clear();
		foreach(Vo_DA da in dataJS)
		{
			Add(da);
		}
	}

	/// <summary>
	/// Builds a new list of cloneVo results instead of returning the factory's own list.
	/// </summary>
	public List<Vo_Reward> getVIPRewards()
	{
		List<Vo_Reward> lrs = Factory_VIPReward.instance.getVIPRewards ();
		List<Vo_Reward> result = new List<Vo_Reward> ();
		foreach (Vo_Reward re in lrs) {
			result.Add(re.cloneVo());
		}
		return result;
	}

	/// <summary>
	/// True only while a stored expiry exists and is not earlier than now. It reads local time from
	/// TimeGeter.getNow, not the UTC overrides.
	/// </summary>
	public bool canReward()
	{
		if(PlayerPrefs.HasKey(KEY_VIP_DateTimeR))
		{
			DateTime now=TimeGeter.getNow();
			DateTime t=DateTime.Parse(PlayerPrefs.GetString(KEY_VIP_DateTimeR));
			if(t>=now)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Unlike canReward, this parses without a HasKey check, so call it only after
	/// setRewardDateTime has stored a value.
	/// </summary>
	public DateTime getVIPDateTimeR()
	{
		return DateTime.Parse(PlayerPrefs.GetString(KEY_VIP_DateTimeR));
	}
	
	/// <summary>
	/// Stacks vipDays on any unexpired time, otherwise counts from now. Example with vipDays 30: an
	/// expiry 3 days ahead becomes now+33 days, while a lapsed or missing expiry becomes now+30
	/// days.
	/// </summary>
	public void setRewardDateTime()
	{
		DateTime now=TimeGeter.getNow();
		int d=Factory_ConstLoad.instance.getCL ().vipDays;
		if(PlayerPrefs.HasKey(KEY_VIP_DateTimeR))
		{
			DateTime t=DateTime.Parse(PlayerPrefs.GetString(KEY_VIP_DateTimeR));
			if(t>=now)
			{
				DateTime t1=t.AddDays(d);
				PlayerPrefs.SetString(KEY_VIP_DateTimeR,t1.ToString());
			}
			else
			{
				DateTime t1=now.AddDays(d);
				PlayerPrefs.SetString(KEY_VIP_DateTimeR,t1.ToString());
			}
		}
		else
		{
			DateTime t1=now.AddDays(d);
			PlayerPrefs.SetString(KEY_VIP_DateTimeR,t1.ToString());
		}
	}
	
	public int getVIPRewardTimes()
	{
		return PlayerPrefs.GetInt(KEY_VIP_RewardTimes,0);
	}
	
	/// <summary>
	/// The counter starts at 0 through the GetInt default and grows by one per call.
	/// </summary>
	public void addVIPRewardTimes()
	{
		PlayerPrefs.SetInt(KEY_VIP_RewardTimes,getVIPRewardTimes()+1);
	}
}
