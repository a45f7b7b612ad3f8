/*
 * Supplies one daily-award set to IDailyAwards: its own three storage keys, the current UTC time
 * from TimeGeter, and a default award table. The table is parsed from the JSON text asset
 * "DailyLoginReward4ACT_4" in an asset bundle.
 */
using System;
using UnityEngine;
public class Daily_Login_Reward4ACT_4 : IDailyAwards
{
	private const string KEY_LR4ACT4_Sign_Time="KEY_LR4ACT4_Sign";//签到时间key
	private const string KEY_LR4ACT4_Sign_Days="KEY_LR4ACT4_Sign_Days";//当前签到天数的BASE64字符串
	private const string KEY_LR4ACT4_Sign_TDCount="KEY_LR4ACT4_Sign_TDCount";//玩家为找到天数而购买的元宝数
	public Daily_Login_Reward4ACT_4 ()
	{
	}

	public override string getKEY_Sign_Time()
	{
		return KEY_LR4ACT4_Sign_Time;
	}
	
	public override string getKEY_Sign_Days()
	{
		return KEY_LR4ACT4_Sign_Days;
	}
	
	public override string getKEY_Sign_TDCount()
	{
		return KEY_LR4ACT4_Sign_TDCount;
	}

	public override long getUTCTime()
	{
		return TimeGeter.getUTCLongNow();
	}
	
	public override System.DateTime getUTCDateTime()
	{
		return TimeGeter.getUTCNow();
	}

	/// <summary>
	/// A null bundle leaves the award entries as they were. Otherwise the asset's text replaces
	/// them through the private string overload.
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
		return "DailyLoginReward4ACT_4";
	}
	/// <summary>
	/// Clear runs before the loop, so the JSON fully replaces earlier entries and repeated loads do
	/// not stack.
	/// </summary>
	private void readDefault(string ta)
	{
		DailyAwards4Local bs = JsonTooles.read<DailyAwards4Local>(ta);
		Clear ();
		foreach(Vo_DA vo in bs)
			Add(vo);
	}
}
