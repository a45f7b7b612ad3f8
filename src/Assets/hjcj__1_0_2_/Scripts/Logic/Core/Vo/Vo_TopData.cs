/*
 * Display snapshot built from a Vo_PlayerInfo and the current run's Vo_TemporaryData, plus a VIP
 * flag passed in by the caller.
 */
using System;
using UnityEngine;

public class Vo_TopData
{
	//玩家ID
	public String playerId;
	//玩家名
	public String playerName;
	//当前角色ID
	public String currRoleId;
	//当前坐骑ID
	public String currVehicleId;
	//用当前坐准座标识
	public Boolean loadCurrVehicle;
	//当前电池数量
	public int batter;
	//当前电池上限
	public int batterMax;
	//星星数量
	public int star;
	//已解锁角色个数
	public int roleNum;
	//已解锁座骑个数
	public int vehicleNum;
	//历史最高得分
	public int stage_0_scoreMax;
    // 是否 VIP
    public int nIsVIP;

	public Vo_TopData(){}
	
	public Vo_TopData(Vo_PlayerInfo player,Vo_TemporaryData vtd, int isVIP)
	{
		playerId = player.playerId;
		playerName = player.palyerName;
		currRoleId = vtd.currRId;
		currVehicleId = vtd.currVId;
		loadCurrVehicle = vtd.usedVehicles;
		batter = vtd.batter;
		batterMax = vtd.batterMax;
        nIsVIP = isVIP;
		star = vtd.star;
		// Counts only entries whose unlock flag is set. ownRoles, ownVehicles and ownStages must
		// be non-null, which a Vo_PlayerInfo built with collision true does not provide.
		roleNum = 0;
		foreach(Vo_EntyRole vo_er in player.ownRoles)
		{
			if(vo_er.unlock)
			{
				roleNum++;
			}
		}
		vehicleNum = 0;
		foreach(Vo_EntyVehicles vo_ev in player.ownVehicles)
		{
			if(vo_ev.unlock)
			{
				vehicleNum++;
			}
		}
		// Stays 0 when currStageId is null or no owned stage matches. Mathf.RoundToInt turns a
		// matching scoreMax of 2.6 into 3.
		stage_0_scoreMax = 0;
		foreach(Vo_EntyStage vo_es in player.ownStages)
		{
			if(vtd.currStageId != null && vo_es.stageId.Equals(vtd.currStageId))
			{
				stage_0_scoreMax = Mathf.RoundToInt(vo_es.scoreMax);
				break;
			}
		}
	}
}
