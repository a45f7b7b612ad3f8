/*
 * Shared string constants for parsing road table cells and naming save files, plus a lookup from
 * road type IDs to display labels that init fills.
 */
using System.Collections;

//字符串常量:道路表(CSV)的分隔符和标记,存档文件名,道路类型名
public class R
{
	public const string colon = ":";
	public const string comma = ",";
	public const string semicolon = ";";
	public const string underline = "_";
	/// <summary>
	/// Together with brackets2 and underline, it encloses a lane range such as [0_2].
	/// </summary>
	public const string brackets1 = "[";//可奔跑位置,如[0_2]
	public const string brackets2 = "]";
	public const string A = "A";//可跳跃的个数,如3A
	public const string AL = "AL";//独立
	public const string C = "C";//个数,如3C
	public const string S = "S";//速度,如2.5S
	public const string T = "T";//触发,如2T
	public const string percent = "%";//几率,如50%
	public const string pound = "#";//高度偏移,如1.5#
	public const string archive = "archive";
	public const string archiveHS = "archiveHS";
	public const string dat = "dat";
	//道路类型 -> 统计(TalkingData)用的名字
	public static Hashtable rtc = new Hashtable();

	public static void init()
	{
		// The table is empty until init runs, and calling init again rebuilds the same ten
		// entries.
		rtc.Clear();
		rtc["RT_0_0"] = "0-00开场";
		rtc["RT_0_1"] = "0-01新手";
		rtc["RT_0_2"] = "0-02随机";
		rtc["RT_1_1"] = "1-01道具1";
		rtc["RT_1_2"] = "1-02道具2";
		rtc["RT_1_3"] = "1-03道具3";
		rtc["RT_1_4"] = "1-04道具4";
		rtc["RT_1_5"] = "1-05道具5";
		rtc["RT_2"] = "2";
		rtc["RT_3"] = "3";
	}
}
