/*
 * Plain data holder for one talk entry: sender, stage, VIP, date, topic details, content and image
 * ID.
 */
using System;

public class Vo_TalkData {
	public Int32 index;
	public string playerId;
	public string playerName;
	public string stageId;
	public string vip;
	public string date;
	public string topic;
	public string topicId;
	public string topicType;
	public string content;

	public string url;//图片ID
	public string male;
}
