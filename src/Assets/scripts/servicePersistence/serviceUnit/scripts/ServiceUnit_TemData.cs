/*
 * Keeps the temporary state of one run in a single Vo_TemporaryData object, voTd, with setters and
 * getters over it, most of which clamp at zero. The constructor builds voTd and resetVoTa rebuilds
 * it. Both derive scoreMax from the stage's three-star score and a force maximum from the role,
 * vehicle and dj21 maxima, then copy the player's owned tasks in. getVoTD and getVoTD4C hand out
 * snapshots with those two maxima recomputed from the player's current stage. Score changes drive
 * the star rating, and try2doneTask advances task progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ServiceUnit_TemData : ServiceUnit_Base {
	
	/// <summary>
	/// Every method reads or writes this object and assumes it is non-null; the constructor fills
	/// it before any other call.
	/// </summary>
	private Vo_TemporaryData voTd;
	
	///=====================[ Construction Method ]===============================================
	public ServiceUnit_TemData(ServiceArchive sa) : base(sa) {
		instantiationVoTD();
	}
	///-------------------------------------------------------------------------------------
	///	Instantiation
	///-------------------------------------------------------------------------------------
	private void instantiationVoTD() {
		// Runs only while voTd is null; an unknown stage id falls back to the novice stage before
		// score2Star3 is read.
		if(voTd == null) {
			string currStageId = getRPlayerStage();
			Vo_Stage vo = Factory_Stage.instance.getStage(currStageId);
			int scoreMax = 0;
			if(vo == null)
				vo = Factory_StageNovice.instance.getStageNovice();
			scoreMax += vo.score2Star3;
			
	        int _usedFourceMax = 0;
	        // The force maximum is the sum of three maxima, e.g. role 100 + vehicle 50 + dj21 20 =
	        // 170.
	        _usedFourceMax += Factory_UIData.instance.vo.role_forceMax;
	        _usedFourceMax += Factory_UIData.instance.vo.vehicle_forceMax;
	        _usedFourceMax += Factory_ConstLoad.instance.getCL().dj21_forceMax;
			
			voTd = new Vo_TemporaryData(scoreMax, _usedFourceMax);
			// Must come after voTd is created, since setIngTaskNs appends to voTd.taskns.
			setIngTaskNs();
		}
	}
	
	///---初始化保存临时信息的Vo对象---
	public void resetVoTa(string stageId) {
		voTd = null;
		
		Vo_Stage voStage;
		// Here the caller names the stage: "99999" picks the novice stage, and an id the factory
		// does not know leaves the score maximum at 0 instead of falling back.
		if(stageId.Equals("99999"))
			voStage = Factory_StageNovice.instance.getStageNovice();
		else
			voStage = Factory_Stage.instance.getStage(stageId);
		
		int _score = 0;
		if(voStage != null)
			_score += voStage.score2Star3;
		
		int _force = Factory_UIData.instance.vo.role_forceMax
					+ Factory_UIData.instance.vo.vehicle_forceMax
					+ Factory_ConstLoad.instance.getCL().dj21_forceMax;
		
		voTd = new Vo_TemporaryData(_score, _force);
		// Only this path records currStageId; instantiationVoTD leaves it unset.
		voTd.currStageId = stageId;
		
		setIngTaskNs();
	}
	///-------------------------------------------------------------------------------------
	///---
	public string setCurrVId(string vid){
		voTd.currVId = vid;
		return voTd.currVId;
	}
	
	public string setCurrRId(string rid) {
		voTd.currRId = rid;
		return voTd.currRId;
	}
	
	///---
	private void setIngTaskNs() {
		// A null or empty list adds nothing; otherwise each owned entry gets a cloneVo of its
		// factory template, filled from the entry by fillVo and appended in list order.
		if(player.ownTaskNs != null && player.ownTaskNs.Count > 0) {
			foreach(Vo_EntyTaskN voty in player.ownTaskNs) {
				Vo_TaskN vot = Factory_TaskN.instance.getVo(voty.id).cloneVo();
				vot.fillVo(voty);
				voTd.taskns.Add(vot);
			}
		}
	}
	
	///---检维检测接口---
	public Vo_TemporaryData getVoTD() {
		// Recomputes the score and force maxima from the player's current stage, with the novice
		// fallback, so the values passed to cloneVOTD come from the factories at call time, not
		// from when voTd was built.
		Vo_Stage varStage = Factory_Stage.instance.getStage(getRPlayerStage());
		int _score = 0;
		if(varStage == null)
			varStage = Factory_StageNovice.instance.getStageNovice();
		_score += varStage.score2Star3;
		
		int _force = Factory_UIData.instance.vo.role_forceMax
					+ Factory_UIData.instance.vo.vehicle_forceMax
					+ Factory_ConstLoad.instance.getCL().dj21_forceMax;
		
		return voTd.cloneVOTD(
				_score,
				_force);
	}
	
	///---临时存储的数据的Vo对象，用于Controller层---
	public Vo_TemporaryData getVoTD4C() {
		// Same derivation as getVoTD; only the clone method called on voTd differs.
		Vo_Stage varStage = Factory_Stage.instance.getStage(getRPlayerStage());
		int _score = 0;
		if(varStage == null)
			varStage = Factory_StageNovice.instance.getStageNovice();
		_score += varStage.score2Star3;
		
		int _force = Factory_UIData.instance.vo.role_forceMax
					+ Factory_UIData.instance.vo.vehicle_forceMax
					+ Factory_ConstLoad.instance.getCL().dj21_forceMax;
		
		return voTd.cloneVOTD4C(
				_score,
				_force);
	}
	
	///======================
	/// 分数
	///======================
	///---获取当前分数---
	public float getScore() {
		return voTd.score;
	}
	
	///---获取星级---
	public int getStar() {
		return voTd.star;
	}
	
	///---获取当前最大分数---刷新Win_TopRight界面数据时需要使用---
	public int getScoreMax() {
		return voTd.scoreMax;
	}
	
	///---修改当前分数
	///	需要先修正分数，再修改VO对象中的星级
	public void setScore(float changeNum) {
		// Clamps at zero: a score of 30 with changeNum -50 becomes 0, not -20, while 30 with +20
		// gives 50.
		if(voTd.score + changeNum >= 0) {
			voTd.score += changeNum;
		}else {
			voTd.score = 0;
		}
		setStar(voTd.score);
	}
	///======================
	/// 金币
	///======================
	///---修改当前金币数
	public void setGold(float changeNum) {
		if(voTd.gold + changeNum >= 0)
			voTd.gold += changeNum;
		else {
			voTd.gold = 0;
		}
	}
	
	
	///======================
	/// 能量
	///======================
	///---修改当前能量值
	public int setForce(int changeNum) {
		// changeNum is not read: force is set to 0 and 0 is returned. getForce, setForceMax and
		// resetForceMax likewise return 0.
		voTd.force = 0;
		return voTd.force;
	}
	
	///---读取当前能量值---
	public int getForce() {
		return 0;
	}
	
	///---读取当前最大能量值---
	public int setForceMax(int changeNum) {
		return 0;
	}
	
	///---重置当前最大能量值---
	public int resetForceMax(int changeNum) {
		return 0;
	}
	
	///---获得物品---
	public void obtainItem(string itemId, int num) {
		// Repeated ids accumulate in one entry: obtaining "a" with 2 and then 3 leaves a count of
		// 5. num is added as given, so a negative num lowers the count.
		if(voTd.obtainItems.ContainsKey(itemId)) {
			Vo_EntyItem vo = (Vo_EntyItem)voTd.obtainItems[itemId];
			vo.count += num;
		}else {
			voTd.obtainItems.Add(itemId, new Vo_EntyItem(itemId, num));
		}
	}
	
	///---进入载具时修改udingV的使用状态---
	public void changeUsingVehicles(bool b) {
		voTd.usingVehicles = b;
		///---标识载具使用过---
		if(b) {
			setTimes_useVehicles(1);
			changeUsedVehicles(true);
		}
	}
	
	///---进入载具时修改udedV的使用状态---
	private void changeUsedVehicles(bool b) {
		voTd.usedVehicles = b;
	}
	
	///---使用女神时修改useG的使用状态---
	public void changeUsingGoddess(bool b) {
		voTd.usingGoddess = b;
	}
	
	///---游戏结果状态---
	///	非玩家死亡的情况下均判定为胜利
	public void changeVictory(bool v) {
		voTd.victory = v;
	}
	
	///---新手模式---
	public void changeNoviceMode(bool v) {
		voTd.noviceMode = v;
	}
	
	///---判断是否再载具中---
	public bool usingVehicles() {
		return voTd.usingVehicles;
	}
	
	///---初次出现在屏幕中---修正复活点时，玩家无法重入的问题
	public bool setFirstAppear(bool b) {
		voTd.firstAppear = b;
		return voTd.firstAppear;
	}
	
	///---碰撞时记录碰撞着的碰撞物：主要用于限制来回碰撞，同时避免因图片太大出现无法超越的问题发生---
	public string setCollisionObjId(string objId) {
		voTd.collisionObjId = objId;
		
		string oId = voTd.collisionObjId;
		
		return oId;
	}
	
	
	///---判断是否batter---
	///	检测一下是否已经超过暴走心的有效期
	public bool isBatter() {
		// Active while at most 3 has elapsed since resetBatterTime stored lastBatterTime: stored
		// at 100, a check at 102.5 gives true and one at 103.5 gives false.
		if(Clock.getInstance().getGMTTime() - voTd.lastBatterTime <= 3f)
			return true;
		else
			return false;
	}
	
	public void setIsBatter(bool isBatter) {
		// Each true call adds one to batterTotal, even when the flag was already true.
		if(isBatter)
			setBatterTotal(1);
		voTd.isBatter = isBatter;
	}
	///---进一步检查是否处于暴走的状态---
	public void resetBatterTime() {
		voTd.lastBatterTime = Clock.getInstance().getGMTTime();
	}
	///---修改Batter的当前数---
	public int setBatter(int changeNum) {
		// batterMax keeps the run's peak: batter 4 with +2 gives 6 and raises batterMax to 6. A
		// change below 0 resets batter to 0 but leaves batterMax unchanged.
		if(voTd.batter + changeNum >= 0) {
			voTd.batter += changeNum;
			if(voTd.batter >= voTd.batterMax) {
				voTd.batterMax = voTd.batter;
			}
		}else {
			voTd.batter = 0;
		}
		
		return voTd.batter;
	}
	
	public int getBatter(){
		int ret = voTd.batter;
		return ret;
	}
	
	///---修改批量击碰数--- 一段总共碰撞 数量---
	private int setBatterTotal(int changeNum) {
		if(voTd.batterTotal + changeNum >= 0) {
			voTd.batterTotal += changeNum;
		}else {
			voTd.batterTotal = 0;
		}
		
		return voTd.batterTotal;
	}
	
	///---载具上吸取金币 对 金币的加成数---
	public float setGoldAddition_v(float goldAddition) {
		// Adds goldAddition as given, with no clamp, and returns the running total.
		voTd.goldAddition_v +=  goldAddition;
		
		return voTd.goldAddition_v;
	}
	
	///---修改角色的状态---
	public void setRoleStatus(string status) {
		// On the novice stage "99999" only "run" and "default" are stored and any other status is
		// dropped; on other stages every status is stored.
		if(getRPlayerStage().Equals("99999")) {
			if(status.Equals("run") ||status.Equals("default")) {
				voTd.roleStatus = status;
			}
		}else {
			voTd.roleStatus = status;
		}
	}
	///---获取角色的状态---
	public string getRoleStatus() {
		string ret = voTd.roleStatus;
		return ret;
	}
	
	///---依据分值计算星级---
	/// 分数与星级有一个先到先得的关系被定义在程序中
	/// 判定的顺序就是一星、二星、三星的顺序
	private void setStar(float score) {
		string currStageId = getRPlayerStage();
		Vo_Stage currVoStage = Factory_Stage.instance.getStage(getRPlayerStage());
		if(currVoStage == null)
			currVoStage = Factory_StageNovice.instance.getStageNovice();
		// Checks from the three-star threshold down, so the highest threshold reached wins: with
		// thresholds 100, 200 and 300, a score of 250 gives 2 and 50 gives 0.
		if(score >= currVoStage.score2Star3) {
			voTd.star = 3;
		}else if(score >= currVoStage.score2Star2) {
			voTd.star = 2;
		}else if(score >= currVoStage.score2Star1) {
			voTd.star = 1;
		}else {
			voTd.star = 0;
		}
	}
	///---手动设置星级，方便测试---
	public int setStar(int star) {
		// setScore passes a float, so it reaches the private overload above; this int overload
		// sets the star directly.
		voTd.star = star;
		return voTd.star;
	}
	///======================
	/// 任务
	///======================
	///---尝试去完成当前的这个任务---
	public Vo_TaskN try2doneTask(string action, string type) {
		List<Vo_TaskN> vots = voTd.taskns;
		// Only the first unfinished task whose t_taskAction equals action is acted on. The four
		// plain actions advance it at once. For operationalTasks, usedProps and rankingTask, type
		// must also equal t_taskType, or the loop moves on to later tasks. A matched action or
		// type missing from the inner cases returns null without looking further. The result is a
		// clone taken after the progress update, and null also means no task matched.
		foreach(Vo_TaskN vot in vots) {
			if(vot.finish == false){
				if(action.Equals(vot.t_taskAction)) {
					switch(vot.t_taskAction) {
					case "usedVehicles":
						try2updateCurrProgress(vot);
						return vot.cloneVo();
					case "usedVInitiative":
						try2updateCurrProgress(vot);
						return vot.cloneVo();
					case "useGoddess":
						try2updateCurrProgress(vot);
						return vot.cloneVo();
					case "resurrection":
						try2updateCurrProgress(vot);
						return vot.cloneVo();
					case "operationalTasks":
						if(type != null && type.Equals(vot.t_taskType)) {
							switch(vot.t_taskType) {
							case "twoJump":
								try2updateCurrProgress(vot);
								return vot.cloneVo();
							case "stampede":
								try2updateCurrProgress(vot);
								return vot.cloneVo();
							case "batterTotal":
								try2updateCurrProgress(vot);
								return vot.cloneVo();
							case "collisionDO":
								try2updateCurrProgress(vot);
								return vot.cloneVo();
							default:
								return null;
							}
						}else {
							continue;
						}
					case "usedProps":
						if(type != null && type.Equals(vot.t_taskType)) {
							switch(vot.t_taskType) {
							case "DJ_18":
								try2updateCurrProgress(vot);
								return vot.cloneVo();
							default:
								return null;
							}
						}else {
							continue;
						}
					case "rankingTask":
						if(type != null && type.Equals(vot.t_taskType)) {
							switch(vot.t_taskType) {
							case "rankAdvanced":
								try2updateCurrProgress(vot);
								return vot.cloneVo();
							default:
								return null;
							}
						}else {
							continue;
						}
					default:
						return null;
					}
				}
			}
		}
		return null;
	}
	///---尝试去更新任务的进度---目前只支持：“任务操作”集合---
	private void try2updateCurrProgress(Vo_TaskN vot) {
		// Adds one and caps at t_taskValue, setting finish: with a value of 3, progress 2 becomes
		// 3 and the task is finished. The alert below is shown on every call, finished or not.
		vot.currProgress ++;
		if(vot.currProgress >= vot.t_taskValue) {
			vot.currProgress = vot.t_taskValue;
			vot.finish = true;
		}
		
		///---添加任务完成---
		///	使用提示框的形式，向玩家表示任务完成
		Vo_TaskN voDone = vot.cloneVo();
		CMissionCompleted.ShowMissionAlert(voDone);
	}
	
	///---修改two jump的次数统计
	public int setTimes_towJump(int changeNum) {
		// The counters here share one pattern: a change that would go below 0 sets 0 (1 with -3
		// gives 0), and the new count is returned.
		if(voTd.times_twoJump + changeNum >= 0) {
			voTd.times_twoJump += changeNum;
		}else {
			voTd.times_twoJump = 0;
		}
		
		return voTd.times_twoJump;
	}
	
	///---修改Collision击撞数的次数统计
	public int setTimes_collisionDO(int changeNum) {
		if(voTd.times_collisionDO + changeNum >= 0) {
			voTd.times_collisionDO += changeNum;
		}else {
			voTd.times_collisionDO = 0;
		}
		return voTd.times_collisionDO;
	}
	
	///---修改暴走次数的统计
	public int setTimes_stampede(int changeNum) {
		if(voTd.times_stampede + changeNum >= 0) {
			voTd.times_stampede += changeNum;
		}else {
			voTd.times_stampede = 0;
		}
		return voTd.times_stampede;
	}
	
	///---修改复活次数的统计
	public int setTimes_resurrection(int changeNum) {
		if(voTd.times_resurrection + changeNum >= 0) {
			voTd.times_resurrection += changeNum;
		}else {
			voTd.times_resurrection = 0;
		}
		return voTd.times_resurrection;
	}
	///---获取复活次数统计---
	public int getTimes_resurrection() {
		return voTd.times_resurrection;
	}
	
	///---修改Perseverance的次数统计---
	public int setTimes_Perseverance(int changeNum) {
		if(voTd.times_perseverance + changeNum >= 0) {
			voTd.times_perseverance += changeNum;
		}else {
			voTd.times_perseverance = 0;
		}
		return voTd.times_perseverance;
	}
	
	///---使用女神---
	public int setTimes_useGoddess(int changeNum) {
		if(voTd.times_useGoddess + changeNum >= 0) {
			voTd.times_useGoddess += changeNum;
		}else {
			voTd.times_useGoddess = 0;
		}
		return voTd.times_useGoddess;
	}
	///---使用道具DJ18---
	public int setTimes_useDJ18(int changeNum) {
		if(voTd.times_useDJ18 + changeNum >= 0) {
			voTd.times_useDJ18 += changeNum;
		}else {
			voTd.times_useDJ18 = 0;
		}
		return voTd.times_useDJ18;
	}
	///---载具的使用次数---
	private int setTimes_useVehicles(int changeNum) {
		// Private; only changeUsingVehicles calls it, adding one each time a vehicle is entered.
		if(voTd.times_usedVehicles + changeNum >= 0) {
			voTd.times_usedVehicles += changeNum;
		}else {
			voTd.times_usedVehicles = 0;
		}
		
		return voTd.times_usedVehicles;
	}
	
	///---主动载具使用次数---
	public int setTimes_useVInitiative(int changeNum) {
		if(voTd.times_usedVInitiative + changeNum >= 0) {
			voTd.times_usedVInitiative += changeNum;
		}else {
			voTd.times_usedVInitiative = 0;
		}
		
		return voTd.times_usedVInitiative;
	}
	
	///---获取女神的使用次数---
	public int getTimes_useGoddess() {
		int ret = voTd.times_useGoddess;
		return ret;
	}
	
	///---基于载具、女神的加成---
	public float setScoreAddition(float scoreAdd) {
		// Same zero clamp as the counters, applied to the score bonus.
		if(voTd.scoreAddition + scoreAdd >= 0) {
			voTd.scoreAddition += scoreAdd;
		}else {
			voTd.scoreAddition = 0;
		}
		return voTd.scoreAddition;
	}
}
