/*
 * Daily share award set for IDailyAwards, stored under the KEY_DS_* keys and seeded from the JSON
 * text asset "DailyShare". The current time comes from TimeGeter in UTC.
 */
using System;
using UnityEngine;
public class Daily_Share : IDailyAwards
{

	private const string KEY_DS_Sign_Time="KEY_DS_Sign";//签到时间key
	private const string KEY_DS_Sign_Days="KEY_DS_Sign_Days";//当前签到天数的BASE64字符串
	private const string KEY_DS_Sign_TDCount="KEY_DS_Sign_TDCount";//玩家为找到天数而购买的元宝数
	public Daily_Share ()
	{
	}
	
	public override string getKEY_Sign_Time()
	{
		return KEY_DS_Sign_Time;
	}
	
	public override string getKEY_Sign_Days()
	{
		return KEY_DS_Sign_Days;
	}
	
	public override string getKEY_Sign_TDCount()
	{
		return KEY_DS_Sign_TDCount;
	}
	
	public override long getUTCTime()
	{
		return TimeGeter.getUTCLongNow();
	}
	
	public override DateTime getUTCDateTime()
	{
		return TimeGeter.getUTCNow();
	}
	
	/// <summary>
	/// Only a non-null bundle triggers a reload. The asset must be a TextAsset holding JSON that
	/// can be read as DailyAwards4Local.
	/// </summary>
	public override void readDefault(AssetBundleRes assetBundle)
	{
		if (assetBundle != null) {
			TextAsset ta = (assetBundle.Load(getAssetName()) as TextAsset);
			readDefault(ta.text);
			ta = null;
			
		}
		
	}
	private string getAssetName()
	{
		return "DailyShare";
	}
	/// <summary>
	/// The old entries are cleared first, so the parsed set replaces them rather than adding to
	/// them.
	/// </summary>
	private void readDefault(string ta)
	{
		DailyAwards4Local bs = JsonTooles.read<DailyAwards4Local>(ta);
		Clear ();
		foreach(Vo_DA vo in bs)
			Add(vo);
	}
}
