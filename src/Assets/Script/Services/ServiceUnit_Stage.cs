/*
 * Returns stage definitions from Factory_Stage and Factory_StageNovice as cloneVo results, and
 * updates the player's owned entry for the current stage (getRPlayerStage). That entry holds play
 * count, best score and stars, batter and distance records, and unlock state. A stage the player
 * does not own is left unchanged.
 */
using System;
using System.Collections.Generic;

public  class ServiceUnit_Stage : ServiceUnit_Base
{
	
	public ServiceUnit_Stage(ServiceArchive sa) : base(sa) {}

	/*获取阶段列表*/
	public List<Vo_Stage> getStages()
	{
		
		List<Vo_Stage> tempList = new List<Vo_Stage>();
		List<Vo_Stage> list = Factory_Stage.instance.getStages();
		foreach(Vo_Stage vos in list)
		{
			tempList.Add(vos.cloneVo());
		}
		return tempList;
	}
	
	/*根据ID获取阶段信息*/
	public Vo_Stage getStage(string stageID)
	{
		Vo_Stage vo = Factory_Stage.instance.getStage(stageID);
		if(vo != null)
		{
			return vo.cloneVo();
		}
		return null;
	}
	
	/*获取 0阶段信息*/
	public Vo_Stage getStageNovice()
	{
		//此处不用this是因为可能会动态的更改0阶段
		Vo_Stage vo = Factory_StageNovice.instance.getStageNovice();
		if(vo != null)
		{
			return vo.cloneVo();
		}
		return null;
	}
	
	public Vo_Stage getCurrStageInfo()
	{
		return this.getStage(getRPlayerStage());
	}
	
	/*玩过的场次数量++*/
	public void addPlayTimes()
	{
		// The play count is saved every time; nothing happens if the current stage is not owned.
		foreach(Vo_EntyStage es in player.ownStages)
		{
			if(es.stageId.Equals(getRPlayerStage()))
			{
				es.playTimes += 1;
				//保存存档
				serviceArchive.savePlayer();
				return;
			}
		}
	}
	
	/*设置 获得的分数 最大球数 最大距离 对比最高纪录save*/
	public void setS_BM_D(float score, int batterMax, float distanceMax, bool save)
	{
		//设置 获得的分数 对比最高纪录
		if(score <= 0)
		{
			// A score of zero or less also skips the batter and distance records.
			return;
		}
		foreach(Vo_EntyStage es in player.ownStages)
		{
			if(getRPlayerStage().Equals(es.stageId))
			{
				//先进行数据处理，若没有超越纪录则早点结束
				if(score > es.scoreMax)
				{
					//之前的最大值记录为"倒数第二次"
					es.scoreMax_sec = es.scoreMax;
					es.scoreMax = score;
					// Stars are recomputed only on a new best score, checked from the highest
					// threshold down. For example, with thresholds 100, 200 and 300, a score of
					// 250 gives 2 stars.
					Vo_Stage v = Factory_Stage.instance.getStage(getRPlayerStage());
					if(score >= v.score2Star3 )
					{
						es.star = 3;
					}
					else if(score >= v.score2Star2)
					{
						es.star = 2;
					}
					else if(score >= v.score2Star1)
					{
						es.star = 1;
					}
					else
					{
						es.star = 0;
					}
				}
				//设置最大球数
				if(batterMax > es.batterMax)
				{
					// The batter and distance records update independently of whether the score
					// beat the record.
					es.batterMax = batterMax;
				}
				//设置最大距离
				if(distanceMax > es.distanceMax)
				{
					es.distanceMax = distanceMax;
				}
				//保存存档
				if(save)
				{
					serviceArchive.savePlayer();
				}
				return;
			}
		}
	}
	
	/*解锁Stage goldCount不变 解锁费用是earn得来的*/
	public void unlockStage(string stageId, bool save)
	{
		foreach(Vo_EntyStage es in player.ownStages)
		{
			if(stageId.Equals(es.stageId))
			{
				es.unlock = true;
				//保存存档
				if(save)
				{
					serviceArchive.savePlayer();
				}
				return;
			}
		}
	}
}
