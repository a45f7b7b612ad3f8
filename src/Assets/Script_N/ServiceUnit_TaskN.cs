/*
 * Tracks the player's active tasks in player.ownTaskNs against templates from Factory_TaskN, using
 * PlayerPrefs keys to mark which daily tasks have already been handed out. Construction runs the
 * daily reset first: when the Daily_TaskN sign-in shows an unclaimed day, daily marks are cleared,
 * owned daily tasks are reset and re-marked, and replacements are drawn. Gameplay hooks
 * (t_try2Done_*) feed events into progress updaters that set currProgress, flip finish and report
 * to TG_Analysisor_android. removeIngTask drops finished tasks and generateTask draws successors.
 * Methods taking a save flag call serviceArchive.savePlayer only when it is true.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServiceUnit_TaskN:ServiceUnit_Base
{
	/// <summary>
	/// {0} is filled with a task id. The record is the key's presence; the stored value is just the
	/// id again.
	/// </summary>
	private const string KEY_TASKN_F_ID="KEY_Taskn_Finish_{0}";
	private const string KEY_TASKN_D_G_ID="KEY_Taskn_Daily_Generate_{0}";
	/// <summary>
	/// Set once RW_41 has been handed out. refreshTasks uses it to decide whether an empty task
	/// list gets refilled.
	/// </summary>
	public const string KEY_TASKN_B_RW41="KEY_Taskn_Build_RW41";
	
	/// <summary>
	/// Runs the daily reset before any other method can touch player.ownTaskNs.
	/// </summary>
	public ServiceUnit_TaskN(ServiceArchive sa,Daily_TaskN dailyTaskN):base(sa)
	{
		refreshTasks (dailyTaskN);
	}
	
	/// <summary>
	/// The block runs only while todayAwardsSurplusAwards is above zero. It ends with
	/// try2ReceiveTodayAwards_All on the same object, which ties this reset to the daily sign-in
	/// record.
	/// </summary>
	private void refreshTasks(Daily_TaskN dailyTaskN)
	{
		dailyTaskN.sign ();
		if (dailyTaskN.todayAwardsSurplusAwards () > 0) {
			//remove the daily tasks record
			removeDailyTNRecord();
			// Unfinished daily tasks get their progress reset. Every owned daily task, finished or
			// not, is re-marked so remainingDaily will not offer it a second time.
			if (player.ownTaskNs != null && player.ownTaskNs.Count > 0) {
				foreach (Vo_EntyTaskN voe in player.ownTaskNs) {
					Vo_TaskN vot = Factory_TaskN.instance.getVo (voe.id);
					if (vot != null && vot.t_type != null && vot.t_type.Equals ("daily")) {
						if (!voe.finish) {
							voe.resetVo ();
						}
						// put generate id in the daily tasks record
						putGenerateId_daily (voe.id);
					}
				}
				// Example: if the player holds just one daily task, a second one is drawn so the
				// list ends with two.
				if (player.ownTaskNs.Count == 1) {
					Vo_TaskN vot2 = Factory_TaskN.instance.getVo (player.ownTaskNs [0].id);
					if (vot2.t_type != null && vot2.t_type.Equals ("daily")) {
						g_DailyTask ();
					}
				}
			} else if (player.ownTaskNs != null && PlayerPrefs.HasKey (KEY_TASKN_B_RW41)) {
				newDailyTask ();
			}
			dailyTaskN.try2ReceiveTodayAwards_All ();
		}
	}
	
	private void removeDailyTNRecord()
	{
		List<Vo_TaskN> lvos = Factory_TaskN.instance.getList_DailyTask ();
		foreach (Vo_TaskN vo in lvos) {
			removeGenerateId_daily(vo.id);
		}
	}
	
	/// <summary>
	/// Returns null, not an empty list, when the factory has no tasks, so callers must check for
	/// null.
	/// </summary>
	public List<Vo_TaskN> getList()
	{
		List<Vo_TaskN> result = null;
		List<Vo_TaskN> lvos = Factory_TaskN.instance.getList ();
		if (lvos != null && lvos.Count > 0) {
			result = new List<Vo_TaskN> ();
			foreach (Vo_TaskN vo in lvos) {
				result.Add (vo.cloneVo());
			}
		}
		return result;
	}

	/// <summary>
	/// Returns null for an unknown id, otherwise a copy.
	/// </summary>
	public Vo_TaskN getVoTaskN(string id)
	{
		Vo_TaskN vot = Factory_TaskN.instance.getVo (id);
		if (vot != null) {
			return vot.cloneVo();
		}
		return vot;
	}
	
	private bool containFinishId(string id)
	{
		string key = string.Format (KEY_TASKN_F_ID, id);
		return PlayerPrefs.HasKey (key);
	}

	private void putFinishId(string id)
	{
		string key = string.Format (KEY_TASKN_F_ID, id);
		if (!PlayerPrefs.HasKey (key)) {
			PlayerPrefs.SetString (key, id);
		}
	}
	
	private bool containGenerateId_daily(string id)
	{
		string key = string.Format (KEY_TASKN_D_G_ID, id);
		return PlayerPrefs.HasKey (key);
	}
	
	/// <summary>
	/// Marking is idempotent. Marking RW_41 also raises KEY_TASKN_B_RW41.
	/// </summary>
	private void putGenerateId_daily(string id)
	{
		string key = string.Format (KEY_TASKN_D_G_ID, id);
		if (!PlayerPrefs.HasKey (key)) {
			PlayerPrefs.SetString (key, id);
		}
		if(id.Equals("RW_41"))
		{
			PlayerPrefs.SetString (KEY_TASKN_B_RW41,KEY_TASKN_B_RW41);
		}
	}
	
	private void removeGenerateId_daily(string id)
	{
		string key = string.Format (KEY_TASKN_D_G_ID, id);
		if (PlayerPrefs.HasKey (key)) {
			PlayerPrefs.DeleteKey (key);
		}
	}
	
	/// <summary>
	/// Only a finished task is removed; an unfinished or missing id yields null. A finished daily
	/// task is re-marked before removal. The method returns right after Remove, so the foreach
	/// never continues over the changed list.
	/// </summary>
	public Vo_EntyTaskN removeIngTask(string taskId,bool save)
	{
		foreach (Vo_EntyTaskN voe in player.ownTaskNs) {
			if (voe.id.Equals (taskId)) {
				if (voe.finish) {
					Vo_EntyTaskN cVoe=voe;
					if("daily".Equals(Factory_TaskN.instance.getVo(voe.id).t_type))
					{
						putGenerateId_daily(voe.id);
					}
					player.ownTaskNs.Remove (cVoe);
					if (save) {
						serviceArchive.savePlayer ();
					}
					return cVoe;
				} else {
					return null;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Novice tasks are followed by one random successor from getList_NextTasks; daily tasks by
	/// another daily draw. Example: finishing a novice task that has no successors leaves the list
	/// empty, so the fallback below calls newDailyTask.
	/// </summary>
	public void generateTask(string oldTaskId,bool save)
	{
		Vo_TaskN oldVo = Factory_TaskN.instance.getVo (oldTaskId);
		if (oldVo.t_type.Equals ("novice")) {
			List<Vo_TaskN> lvos = Factory_TaskN.instance.getList_NextTasks (oldTaskId);
			if (lvos != null && lvos.Count > 0) {
				int i = RamdonFactory.instance ().getRandom (0, lvos.Count);
				player.ownTaskNs.Add (new Vo_EntyTaskN (lvos [i].id,0f,0f));
				TG_Analysisor_android.td_OnMission(lvos [i].id, 101, string.Empty);
			}
		} else if (oldVo.t_type.Equals ("daily")) {
			g_DailyTask ();
		}
		// The fallback keeps the player from ending with no task. A daily draw can still add
		// nothing once the pool is used up.
		if (player.ownTaskNs.Count < 1) {
			if (oldVo.t_type.Equals ("daily")) {
				g_DailyTask ();
			} else {
				newDailyTask ();
			}
		}
		if (save) {
			serviceArchive.savePlayer ();
		}
		
	}
	
	/// <summary>
	/// RW_41 is always handed out first. After that, a random unmarked daily task is added and
	/// marked, and nothing is added when none remain.
	/// </summary>
	private void g_DailyTask()
	{
		if (containGenerateId_daily ("RW_41")) {
			List<string> lss=remainingDaily();
			if (lss.Count > 0) {
				int i = RamdonFactory.instance ().getRandom (0, lss.Count);
				player.ownTaskNs.Add (new Vo_EntyTaskN (lss [i],0f,0f));
				TG_Analysisor_android.td_OnMission(lss [i], 101, string.Empty);
				putGenerateId_daily (lss [i]);
			}
		} else {
			player.ownTaskNs.Add (new Vo_EntyTaskN ("RW_41",0f,0f));
			putGenerateId_daily ("RW_41");
			TG_Analysisor_android.td_OnMission("RW_41", 101, string.Empty);
			PlayerPrefs.SetString (KEY_TASKN_B_RW41,KEY_TASKN_B_RW41);
		}
	}
	
	/// <summary>
	/// Lists the ids of factory daily tasks that have no generated mark, in factory order.
	/// </summary>
	private List<string> remainingDaily()
	{//搞出剩余的daily任务
		List<Vo_TaskN> lvos = Factory_TaskN.instance.getList_DailyTask ();
		List<string> lss = new List<string> ();
		foreach (Vo_TaskN vo in lvos) {
			if (!containGenerateId_daily (vo.id)) {
				lss.Add (vo.id);
			}
		}
		return lss;
	}

	/// <summary>
	/// Adds RW_41 and one random successor of RW_41, marking both. This requires
	/// getList_NextTasks("RW_41") to be non-empty.
	/// </summary>
	private void newDailyTask()
	{
		player.ownTaskNs.Add (new Vo_EntyTaskN ("RW_41",0f,0f));
		TG_Analysisor_android.td_OnMission("RW_41", 101, string.Empty);
		putGenerateId_daily ("RW_41");
		List<Vo_TaskN> lvos = Factory_TaskN.instance.getList_NextTasks ("RW_41");
		int i = RamdonFactory.instance ().getRandom (0, lvos.Count);
		player.ownTaskNs.Add (new Vo_EntyTaskN (lvos [i].id,0f,0f));
		TG_Analysisor_android.td_OnMission(lvos [i].id, 101, string.Empty);
		putGenerateId_daily (lvos [i].id);
	}
	
	/// <summary>
	/// True only when the first owned task is daily and at least one unmarked daily task is left to
	/// swap in.
	/// </summary>
	public bool changeAnotherShow()
	{
		if (player.ownTaskNs != null && player.ownTaskNs.Count>0 && Factory_TaskN.instance.getVo (player.ownTaskNs [0].id).t_type.Equals ("daily") && remainingDaily ().Count > 0) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// lss is taken before any unmarking, so replacements come only from tasks that were already
	/// unmarked. The tasks being replaced become drawable again on later calls. This method does
	/// not save.
	/// </summary>
	public void changeAnother()
	{
		List<string> lss=remainingDaily();
		// Handles at least two candidates with at least two owned tasks. With at least two
		// candidates but only one owned task, nothing changes, because the else-if is not reached.
		if (lss.Count > 1) {
			if(player.ownTaskNs.Count>1)
			{
				foreach(Vo_EntyTaskN voe in player.ownTaskNs)
				{
					removeGenerateId_daily(voe.id);
				}
				player.ownTaskNs.Clear();
				int i = RamdonFactory.instance ().getRandom (0, lss.Count);
				int k=i;
				// Redraws until k differs from i. Since lss has at least two entries, two distinct
				// tasks are added. Example: with 3 candidates and i=1, k keeps drawing until it is
				// 0 or 2.
				while(i==k)
				{
					k=RamdonFactory.instance ().getRandom (0, lss.Count);
				}
				player.ownTaskNs.Add (new Vo_EntyTaskN (lss[i],0f,0f));
				player.ownTaskNs.Add (new Vo_EntyTaskN (lss[k],0f,0f));
				putGenerateId_daily (lss[i]);
				putGenerateId_daily (lss[k]);
			}
		} else if (lss.Count > 0 && player.ownTaskNs.Count > 0) {
			removeGenerateId_daily (player.ownTaskNs [0].id);
			player.ownTaskNs.RemoveAt (0);
			player.ownTaskNs.Add (new Vo_EntyTaskN (lss[0],0f,0f));
			putGenerateId_daily (lss[0]);
		}
	}
	
// #region========================Scence_Maingame
	public void t_try2Done_AUseProps(bool save, string itemId, int count)
	{
		List<Vo_EntyTaskN> lvoes = player.ownTaskNs;
		foreach(Vo_EntyTaskN voe in lvoes)
		{
			if(!voe.finish)
			{
				Vo_TaskN vot=Factory_TaskN.instance.getVo(voe.id);
				switch(vot.t_taskAction)
				{
					case "a_d_usedProps":
						if(itemId.Equals(vot.t_taskType))
						{
							try2updateCurrProgress_Add(count,voe,vot);
						}
						break;
					default:break;
				}
			}
		}
		if(save)
		{
			serviceArchive.savePlayer();
		}
	}
// #region========================Scence_PopDialog_Store
	public Vo_TaskN t_try2Done_PropsBuy(bool save, string itemId, int count)
	{
		Vo_TaskN vot = null;
		List<Vo_EntyTaskN> lvoes = player.ownTaskNs;
		foreach (Vo_EntyTaskN voe in lvoes) {
			if (!voe.finish) {
				Vo_TaskN _vot = Factory_TaskN.instance.getVo (voe.id);
				if (_vot.t_taskAction.Equals ("buyProps") && itemId.Equals (_vot.t_taskType)) {
					try2updateCurrProgress_Add (count, voe, _vot);
					vot = _vot.cloneVo();
					vot.fillVo(_vot);
				}
			}
		}
		if (save) {
			serviceArchive.savePlayer ();
		}
		return vot;
	}
// #endregion
// #region========================Scence_PopDialog_Ranking
	public void t_try2Done_Ranking(bool save, int rank)
	{
		List<Vo_EntyTaskN> lvoes = player.ownTaskNs;
		foreach(Vo_EntyTaskN voe in lvoes)
		{
			if(!voe.finish)
			{
				Vo_TaskN vot=Factory_TaskN.instance.getVo(voe.id);
				if(vot.t_taskAction.Equals("rankingTask"))
				{
					switch(vot.t_taskType)
					{
						case "rankAdvanced":
							try2updateCurrProgress_Add(rank,voe,vot);
							break;
						default:break;
					}
				}
			}
		}
		if(save)
		{
			serviceArchive.savePlayer();
		}
	}
// #endregion
// #region========================Scence_Run_OnDone
	public void t_try2Done_RunOnDone(bool save, Vo_TemporaryData votd)
	{
		List<Vo_EntyTaskN> lvoes = player.ownTaskNs;
		foreach(Vo_EntyTaskN voe in lvoes)
		{
			if(!voe.finish)
			{
				Vo_TaskN vot=Factory_TaskN.instance.getVo(voe.id);
				switch(vot.t_taskAction)
				{
					case "usedVehicles":
							try2updateCurrProgress_Equal(votd.times_usedVehicles,voe,vot,false);
							break;
					case "usedVInitiative":
							try2updateCurrProgress_Equal(votd.times_usedVInitiative,voe,vot,false);
							break;
					case "useGoddess":
							try2updateCurrProgress_Equal(votd.times_useGoddess,voe,vot,false);
							break;
					case "resurrection":
							try2updateCurrProgress_Equal(votd.times_resurrection,voe,vot,false);
							break;
					case "getTrackStar":
							try2updateCurrProgress_Equal(votd.star,voe,vot,true);
							break;
					case "operationalTasks":
						switch(vot.t_taskType)
						{
							case "twoJump":
								try2updateCurrProgress_Equal(votd.times_twoJump,voe,vot,false);
								break;
							case "stampede":
								try2updateCurrProgress_Equal(votd.times_stampede,voe,vot,false);
								break;
							case "maxBatter":
								try2updateCurrProgress_Equal(votd.batterMax,voe,vot,true);
								break;
							case "batterTotal":
								try2updateCurrProgress_Equal(votd.batterTotal,voe,vot,false);
								break;
							case "collisionDO":
								try2updateCurrProgress_Equal(votd.times_collisionDO,voe,vot,false);
								break;
						default:break;
						}
						break;
					case "usedProps":
						switch(vot.t_taskType)
						{
							case "DJ_18":
								try2updateCurrProgress_Equal(votd.times_useDJ18,voe,vot,false);
								break;
						default:break;
						}
						break;
					case "getScore":
							try2updateCurrProgress_Equal(Mathf.RoundToInt(votd.score),voe,vot,true);
							break;
					default:break;
				}
			}
		}
		if(save)
		{
			serviceArchive.savePlayer();
		}
	}
// #endregion
	private void try2updateCurrProgress_Equal(int times,Vo_EntyTaskN voe,Vo_TaskN vo, bool show)
	{
		voe.currProgress = times;
		if(voe.currProgress>=vo.t_taskValue)
		{
			voe.currProgress=vo.t_taskValue;
			voe.finish=true;
			TG_Analysisor_android.td_OnMission(voe.id, 102, string.Empty);
			if(show)
			{
				Vo_TaskN vot = vo.cloneVo();
				vot.fillVo(voe);
				CMissionCompleted.ShowMissionAlert(vot);
			}
		}else
		{
			voe.currProgress=0f;
		}
	}

	/// <summary>
	/// Unlike the variant above, a value below the target is kept as partial progress, and
	/// completion always raises an alert. Example: target 3 with 2 unlocked leaves progress at 2.
	/// </summary>
	private void try2updateCurrProgress_Equal_N(int times,Vo_EntyTaskN voe,Vo_TaskN vo)
	{
		voe.currProgress = times;
		if(voe.currProgress>=vo.t_taskValue)
		{
			voe.currProgress=vo.t_taskValue;
			voe.finish=true;
			TG_Analysisor_android.td_OnMission(voe.id, 102, string.Empty);
			Vo_TaskN v= vo.cloneVo();
			v.fillVo(voe);
			CMissionCompleted.ShowMissionAlert(v);
		}
	}

	/// <summary>
	/// Accumulates without capping, and shows an alert on every call, finished or not. Example:
	/// target 10, progress 8, count 5 gives 13 and finishes.
	/// </summary>
	private void try2updateCurrProgress_Add(int count,Vo_EntyTaskN voe,Vo_TaskN vo)
	{
		voe.currProgress += count;
		if (voe.currProgress >= vo.t_taskValue) {
			voe.finish=true;
			TG_Analysisor_android.td_OnMission(voe.id, 102, string.Empty);
		} 
		Vo_TaskN v = vo.cloneVo ();
		v.fillVo (voe);
		CMissionCompleted.ShowMissionAlert (v);
	}
	
	/// <summary>
	/// Each call adds exactly 1 to every unfinished task whose action matches.
	/// </summary>
	public Vo_TaskN t_try2Done_Social(bool save, string taskAction)
	{
		Vo_TaskN vot = null;
		List<Vo_EntyTaskN> lvoes = player.ownTaskNs;
		foreach (Vo_EntyTaskN voe in lvoes) {
			if (!voe.finish) {
				Vo_TaskN _vot = Factory_TaskN.instance.getVo (voe.id);
				if (_vot.t_taskAction.Equals (taskAction)) {
					try2updateCurrProgress_Add(1,voe,_vot);
					vot = _vot.cloneVo();
					vot.fillVo(_vot);
				}
			}
		}
		if (save) {
			serviceArchive.savePlayer ();
		}
		return vot;
	}
	
	/// <summary>
	/// Re-checks ownership and upgrade tasks against the player's current roles and vehicles.
	/// </summary>
	public void t_try2Done_ROrVOwn(bool save)
	{
		List<Vo_EntyTaskN> lvoes = player.ownTaskNs;
		foreach(Vo_EntyTaskN voe in lvoes)
		{
			if(!voe.finish)
			{
				Vo_TaskN vot=Factory_TaskN.instance.getVo(voe.id);
				switch(vot.t_taskAction)
				{
					case "ownRole":
							t_et_ownRole(voe,vot);
							break;
					case "ownVehicles":
							t_et_ownVehicles(voe,vot);
							break;
					case "upgradeRole":
							t_et_upgradeRole(voe,vot);
							break;
					case "upgradeVehicles":
							t_et_upgradeVehicles(voe,vot);
							break;
					default:break;
				}
			}
		}
		if(save)
		{
			serviceArchive.savePlayer();
		}
	}
	
	/// <summary>
	/// Only t_taskType "level" is handled. Any one vehicle at or above the target finishes the
	/// task, and there is no partial progress.
	/// </summary>
	private void t_et_upgradeVehicles(Vo_EntyTaskN voe, Vo_TaskN vo)
	{
		if(vo.t_taskType.Equals("level"))
		{
			foreach (Vo_EntyVehicles ven in player.ownVehicles)
			{
				if(ven.level>=vo.t_taskValue)
				{
					voe.currProgress = vo.t_taskValue;
					voe.finish=true;
					TG_Analysisor_android.td_OnMission(voe.id, 102, string.Empty);
					break;
				}
			}
		}
	}
	
	private void t_et_upgradeRole(Vo_EntyTaskN voe, Vo_TaskN vo)
	{
		if(vo.t_taskType.Equals("level"))
		{
			foreach (Vo_EntyRole ven in player.ownRoles)
			{
				if(ven.level>=vo.t_taskValue)
				{
					voe.currProgress = vo.t_taskValue;
					voe.finish=true;
					TG_Analysisor_android.td_OnMission(voe.id, 102, string.Empty);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Counts unlocked vehicles, so progress reflects the total owned rather than new unlocks.
	/// </summary>
	private void t_et_ownVehicles(Vo_EntyTaskN voe, Vo_TaskN vo)
	{
		int u=0;
		foreach (Vo_EntyVehicles ven in player.ownVehicles)
		{
			if(ven.unlock)
			{
				u++;
			}
		}
		try2updateCurrProgress_Equal_N(u,voe,vo);
	}
	
	private void t_et_ownRole(Vo_EntyTaskN voe, Vo_TaskN vo)
	{
		int u=0;
		foreach (Vo_EntyRole ven in player.ownRoles)
		{
			if(ven.unlock)
			{
				u++;
			}
		}
		try2updateCurrProgress_Equal_N(u,voe,vo);
	}
	
// #region========================Scence_PopDialog_VehiclesUpgrade
	public Vo_TaskN t_try2Done_VehiclesUpgrade(bool save, int level)
	{
		Vo_TaskN vot = null;
		List<Vo_EntyTaskN> lvoes = player.ownTaskNs;
		foreach (Vo_EntyTaskN voe in lvoes) {
			if (!voe.finish) {
				Vo_TaskN _vot = Factory_TaskN.instance.getVo (voe.id);
				switch(_vot.t_taskAction)
				{
				case "upgradeVehicles":
					try2updateCurrProgress_Equal_N (level, voe, _vot);
					vot=_vot.cloneVo();
					vot.fillVo(_vot);
					break;
				default:break;
				}
			}
		}
		if (save) {
			serviceArchive.savePlayer ();
		}
		return vot;
	}
// #endregion
// #region========================Scence_PopDialog_RoleUpgrade
	public Vo_TaskN t_try2Done_RoleUpgrade(bool save, int level)
	{
		Vo_TaskN vot = null;
		List<Vo_EntyTaskN> lvoes = player.ownTaskNs;
		foreach (Vo_EntyTaskN voe in lvoes) {
			if (!voe.finish) {
				Vo_TaskN _vot = Factory_TaskN.instance.getVo (voe.id);
				switch(_vot.t_taskAction)
				{
				case "upgradeRole":
					try2updateCurrProgress_Equal_N (level, voe, _vot);
					vot=_vot.cloneVo();
					vot.fillVo(_vot);
					break;
				default:break;
				}
			}
		}
		if (save) {
			serviceArchive.savePlayer ();
		}
		return vot;
	}

// #endregion
}
