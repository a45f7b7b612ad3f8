using UnityEngine;

//签到表的一天(表里第N个是连续签到第N天)
public class Vo_DA
{
	public int signDaysCount;//当天可领的奖励次数
}
