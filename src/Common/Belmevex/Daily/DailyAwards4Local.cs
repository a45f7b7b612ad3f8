/*
 * Local daily-award variant. It supplies fixed key strings for sign time, sign days and TDCount,
 * and reads the current UTC time from TimeGeter. It also fills itself with Vo_DA entries parsed
 * from the "DailyAwards" text asset, replacing any entries it held.
 */
using System;
using UnityEngine;

public class DailyAwards4Local : IDailyAwards
{
	private const string KEY_DA4L_Sign_Time = "KEY_DA4L_Sign";
	
	private const string KEY_DA4L_Sign_Days = "KEY_DA4L_Sign_Days";
	
	private const string KEY_DA4L_Sign_TDCount = "KEY_DA4L_Sign_TDCount";
	
	public override string getKEY_Sign_Time() 
	{
		return KEY_DA4L_Sign_Time;
	}
	
	public override string getKEY_Sign_Days() 
	{
		return KEY_DA4L_Sign_Days;
	}
	
	public override string getKEY_Sign_TDCount() 
	{
		return KEY_DA4L_Sign_TDCount;
	}

	public override long getUTCTime()
	{
        return TimeGeter.getUTCLongNow();
	}

    public override DateTime getUTCDateTime()
    {
        return TimeGeter.getUTCNow();
    }

    public override void readDefault(AssetBundleRes assetBundle)
    {
        // A null AssetBundleRes leaves the entries as they are.
        if (null != assetBundle)
        {
            TextAsset ta = assetBundle.Load(getAssetName()) as TextAsset;
            readDefault(ta.text);
            ta = null;
        }
    }

    private string getAssetName()
    {
        return "DailyAwards";
    }

    private void readDefault(string ta)
    {
        DailyAwards4Local l = JsonTooles.read<DailyAwards4Local>(ta);
        // Clear runs first, so the defaults replace the current entries instead of adding to them.
        Clear();
        foreach (Vo_DA va in l)
        {
            Add(va);
        }
    }
}
