/*
 * Plain data holder for one leaderboard entry: index, player, VIP, stage, score, hero, quests and
 * image ID.
 */
using System;
using System.Collections.Generic;

public class Vo_TopData {
	public Int32 index;
	public Int32 vip;
	public string playerId;
	public string playerName;
	public string stageId;
	public string score;
	public string hero;
	public string male;
	public List<string> quests;

	public string url;//图片ID
}
