/*
 * Answers vehicle questions by combining Factory_Vehicles templates with the player's ownVehicles
 * records. It changes those records (current vehicle, unlock, experience count, level) and saves
 * through serviceArchive when a save flag is set. Factory data is handed out as cloneVo results,
 * while getPlayerVoEV, getPlayerCVoEV and getCanUseV return the player's own record objects.
 * updatePVAtRun4C stores a clone of the current vehicle's record, and getPlayerV4C returns it
 * until the next update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ServiceUnit_Vehicle : ServiceUnit_Base {
	
	/// <summary>
	/// Set only by updatePVAtRun4C; null until then, and it keeps its old value if a later update
	/// finds no match.
	/// </summary>
	private Vo_EntyVehicles playerV4Run;
	
	///=====================[ Construction Method ]===============================================
	public ServiceUnit_Vehicle(ServiceArchive sa) : base(sa) {
	}
	///-------------------------------------------------------------------------------------
	
	///---
	public List<Vo_Vehicles> getVehicles() {
		List<Vo_Vehicles> vo = new List<Vo_Vehicles>();
		
		List<Vo_Vehicles> vos = Factory_Vehicles.instance.getVehicles();
		foreach(Vo_Vehicles vom in vos) {
			// Builds a new list from cloneVo of each template rather than returning the factory's
			// list.
			vo.Add(vom.cloneVo());
		}
		
		return vo;
	}
	
	///---
	public Vo_Vehicles getVehicle(string id) {
		Vo_Vehicles vo = Factory_Vehicles.instance.getVehicle(id);
		if(vo != null)
			return vo.cloneVo();
		else
			return vo;
	}
	
	///---
	public Vo_EntyVehicles getPlayerVoEV(string vId) {
		// A null or empty vId returns null without scanning; the first matching record is returned
		// as-is, not cloned.
		if(vId != null && vId.Length > 0) {
			foreach(Vo_EntyVehicles vov in player.ownVehicles) {
				if(vov.id.Equals(vId)) {
					return vov;
				}
			}
		}
		return null;
	}
	
	///---获取玩家当前使用的载具的VoEv记录---
	public Vo_EntyVehicles getPlayerCVoEV() {
		if(player.currVehicleId != null && player.currVehicleId.Length > 0) {
			foreach(Vo_EntyVehicles vov in player.ownVehicles) {
				if(vov.id.Equals(player.currVehicleId)) {
					return vov;
				}
			}
		}
		return null;
	}

	///---获取一个可使用的载具---
	public Vo_EntyVehicles getCanUseV() {
		foreach(Vo_EntyVehicles vov in player.ownVehicles) {
			// Returns the first record, in ownVehicles order, whose isCanUse is true.
			if(vov.isCanUse()) {
				return vov;
			}
		}
		return null;
	}
	
	///---载具是否已经解锁---
	public bool isUnlockVehicles(string vId) {
		// An id with no record counts as locked.
		foreach(Vo_EntyVehicles vov in player.ownVehicles) {
			if(vov.id.Equals(vId)) {
				if(vov.unlock)
					return true;
				else
					return false;
			}
		}
		return false;
	}
	
	///--- 获取当前载具---
	public string getCurrId() {
		if(player.currVehicleId != null && player.currVehicleId.Length > 0) {
			return player.currVehicleId;
		}else {
			return null;
		}
	}
	
	///--- 切换载具---
	public string changeVehicle(string vehicleId, bool save) {
		// Stores the id as given; with save false, writing waits for a later savePlayer call.
		player.currVehicleId = vehicleId;
		
		if(save)
			serviceArchive.savePlayer();
		
		return vehicleId;
	}
	
	///--- 解锁载具---
	public Vo_EntyVehicles unlockVehicle(string vehicleId, bool save) {
		foreach(Vo_EntyVehicles vov in player.ownVehicles) {
			if(vov.id.Equals(vehicleId)) {
				vov.unlock = true;
				
				if(save)
					serviceArchive.savePlayer();
				
				return vov.cloneVo();
			}
		}
		return null;
	}
	
	///---设置使用经验的次数 ---
	public int setExperienceNum(string vehicleId, int num, bool save) {
		foreach(Vo_EntyVehicles vov in player.ownVehicles) {
			if(vov.id.Equals(vehicleId)) {
				// Clamped at zero: useNum 2 with num -5 becomes 0. The -1 for an unknown id cannot
				// be confused with a count, because this method never leaves one below 0.
				if(vov.useNum + num < 0) {
					vov.useNum = 0;
				}else {
					vov.useNum += num;
				}
				
				if(save)
					serviceArchive.savePlayer();
				
				return vov.useNum;
			}
		}
		
		return -1;
	}
	
	///--- 升级载具---
	public Vo_EntyVehicles upgrade(string vid) {
		foreach(Vo_EntyVehicles vov in player.ownVehicles) {
			if(vov.id.Equals(vid)) {
				// Unlike unlockVehicle, this takes no save flag and calls no save.
				vov.level ++;
				return vov.cloneVo();
			}
		}
		return null;
	}
	
	///--- 更新用于Running时使用的载具---
	public Vo_EntyVehicles updatePVAtRun4C() {
		if(player.currVehicleId != null && player.currVehicleId.Length > 0) {
			foreach(Vo_EntyVehicles vov in player.ownVehicles) {
				if(player.currVehicleId.Equals(vov.id)) {
					playerV4Run = vov.cloneVo();
					
					return playerV4Run;
				}
			}
		}
		return null;
	}
	
	///---获取在Running状态时使用的载具的记录---- 独立使用属性，为来提高访问速读---
	public Vo_EntyVehicles getPlayerV4C() {
		return playerV4Run;
	}
	
	///---为新手提供获取一个非隐藏的随机载具的获取接口
	public string getVId_NH() {
		List<Vo_Vehicles> vols = Factory_Vehicles.instance.getVehicles();
		int count = vols.Count;
		
		bool isRand = true;
		while(isRand) {
			// Redraws until it hits a template with hide false, using the random value as an index
			// into vols.
			int ridx = RamdonFactory.instance().getRandom(0, count);
			
			Vo_Vehicles vol = vols[ridx];
			if(!vol.hide) {
				isRand = false;
				return vol.id;
			}
		}
		return null;
	}
	
	///---获取未拥有，非隐藏，非稀有的车辆集合---
	public List<string> getVIds_L_NH_NR() {
		List<string> ls = new List<string>();
		foreach(Vo_EntyVehicles vov in player.ownVehicles) {
			// Only locked records count: a locked, visible, non-rare vehicle is listed, while a
			// locked rare one is not.
			if(!vov.unlock) {
				Vo_Vehicles v = Factory_Vehicles.instance.getVehicle(vov.id);
				if(v.hide == false && v.rare == false) {
					ls.Add(vov.id);
				}
			}
		}
		return ls;
	}
	
	///---获取未拥有，隐藏，非稀有的车辆集合---
	public List<string> getVIds_L_H_NR() {
		List<string> ls = new List<string>();
		foreach(Vo_EntyVehicles vov in player.ownVehicles) {
			if(!vov.unlock) {
				Vo_Vehicles v = Factory_Vehicles.instance.getVehicle(vov.id);
				// Same scan, but keeps the hidden non-rare ones.
				if(v.hide && v.rare == false) {
					ls.Add(vov.id);
				}
			}
		}
		return ls;
	}
	
	///---获取未拥有，且非稀有的车辆集合---
	public List<string> getVIds_L_NR() {
		List<string> ls = new List<string>();
		foreach(Vo_EntyVehicles vov in player.ownVehicles) {
			if(!vov.unlock) {
				Vo_Vehicles v = Factory_Vehicles.instance.getVehicle(vov.id);
				// Ignores hide, so this list covers both of the lists above.
				if(v.rare == false) {
					ls.Add(vov.id);
				}
			}
		}
		return ls;
	}
}
