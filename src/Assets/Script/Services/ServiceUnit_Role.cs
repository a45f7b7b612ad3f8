/*
 * Combines role definitions from Factory_Role with the player's owned role entries in
 * player.ownRoles. Definition lookups return cloneVo results, while level, unlock and experience
 * changes are made on the owned entries themselves. Saves go through serviceArchive, either always
 * or when the caller asks. updatePRAtRun4C caches the merged current role, and getPlayerRole4C
 * returns that cache.
 */
using System;
using System.Collections.Generic;

public class ServiceUnit_Role : ServiceUnit_Base
{

	/// <summary>
	/// Null until updatePRAtRun4C finds the current role among the owned roles; a later miss keeps
	/// the previous value.
	/// </summary>
	private Vo_Role playerRole4Run;

	public ServiceUnit_Role(ServiceArchive sa) : base(sa)
	{
		// A player with no current role id gets "R_1".
		if(player.currRoleId != null)
		{
			
		}else{
			player.currRoleId = "R_1";
		}
	}
	
	/*获取角色列表*/
	public List<Vo_Role> getRoles()
	{
		List<Vo_Role> tempList = new List<Vo_Role>();
		List<Vo_Role> list = Factory_Role.instance.getRoles();
		foreach(Vo_Role vor in list)
		{
			tempList.Add(vor.cloneVo());;
		}
		return tempList;
	}

	/*根据角色ID获取角色信息*/
	public Vo_Role getRole(string roleId)
	{
		Vo_Role tempVo = Factory_Role.instance.getRole(roleId);
		if( tempVo != null)
		{
			return tempVo.cloneVo();
		}
		return null;
	}
	
	/*获得当前正在使用的角色信息*/
	public Vo_Role getPlayerRole()
	{
		// Fills the role definition with the matching owned entry, and returns null when the
		// current role is not owned.
		Vo_Role role = getRole(player.currRoleId);
		foreach(Vo_EntyRole er in player.ownRoles)
		{
			if(player.currRoleId.Equals(er.roleId))
			{
				role.fillVoInfo(er);
				return role;
			}
		}
		return null;
	}
	
	public Vo_EntyRole getPlayerEntyRole(string rid)
	{
		foreach(Vo_EntyRole er in player.ownRoles)
		{
			if(rid.Equals(er.roleId))
			{
				 return er.cloneVo();
			}
		}
		return null;
	}
	
	//得到ID
	public string getCurrRId()
	{
		return this.player.currRoleId;
	}

	public Vo_Role updatePRAtRun4C()
	{
		Vo_Role role = getRole(player.currRoleId);
		foreach(Vo_EntyRole er in player.ownRoles)
		{
			if(player.currRoleId.Equals(er.roleId))
			{
				role.fillVoInfo(er);
				this.playerRole4Run = role;
				return role;
			}
		}
		return null;
	}
	
	public Vo_Role getPlayerRole4C()
	{
		return playerRole4Run;
	}
	
	/*换角色并保存存档信息*/
	public Vo_Role changeRole(string roleId, bool save)
	{
		// The id is set, and saved when requested, before ownership is checked; an unowned role
		// therefore makes the result null while currRoleId stays changed.
		player.currRoleId = roleId;
		if(save) serviceArchive.savePlayer();
		//重新获取------换角色-----添加/删除道具
		return this.getPlayerRole();
	}
	
	/*角色升级 修改已经拥有的角色数据*/
	public Vo_EntyRole upgrade(string roleId)
	{
		foreach(Vo_EntyRole roleEnty in player.ownRoles)
		{
			if(roleId.Equals(roleEnty.roleId))
			{
				// The level change is not saved here; the caller has to save the archive.
				roleEnty.level += 1;
				return roleEnty.cloneVo();
			}
		}
		return null;
	}
	
	//角色查看解锁状态
	public bool isUnlockRole(string roleId)
	{
		// The first entry with this id decides the result, and an unknown id gives false.
		foreach(Vo_EntyRole roleEnty in player.ownRoles)
		{
			if(roleEnty.roleId.Equals(roleId)){
				if(roleEnty.unlock){
					return true;
				}else{
					return false;
				}
			}
		}
		return false;
	}
	
	//角色解锁
	public Vo_EntyRole unlockRole(string roleId)
	{
		foreach(Vo_EntyRole roleEnty in player.ownRoles)
		{
			if(roleEnty.roleId.Equals(roleId))
			{
				roleEnty.unlock = true;
				// Unlocking saves the archive at once.
				serviceArchive.savePlayer();
				Vo_EntyRole temp_entyRole = roleEnty.cloneVo();
				return temp_entyRole;
			}
		}
		return null;
	}
	
	//设置经验值
	public Vo_EntyRole setExperienceNum(string roleId, int num,bool save)
	{
		foreach(Vo_EntyRole roleEnty in player.ownRoles)
		{
			if(roleEnty.roleId.Equals(roleId))
			{
				// Experience never goes below zero; for example, 30 plus -50 gives 0.
				if(roleEnty.experienceNum + num < 0)
				{
					roleEnty.experienceNum = 0;
				}
				else
				{
					roleEnty.experienceNum += num;
				}
				if(save)
				{
					serviceArchive.savePlayer();
				}
				return roleEnty.cloneVo();
			}
		}
		return null;
	}
	
	//未解锁的隐藏角色
	public List<string> getRIds_L_H()
	{
		// Locked owned roles whose definition is marked hide.
		List<string> tempL = new List<string>();
		
		foreach(Vo_EntyRole roleEnty in player.ownRoles)
		{
			if(!roleEnty.unlock)
			{
				Vo_Role tempR = Factory_Role.instance.getRole(roleEnty.roleId);
				if(tempR.hide)
				{
					tempL.Add(roleEnty.roleId);
				}
			}
		}
		return tempL;
	}
	#region 隐藏的稀有角色
	//隐藏的角色排除稀有角色
	public List<string> getRIds_L_H_NR()
	{
		List<string> tempL = new List<string>();
		
		foreach(Vo_EntyRole roleEnty in player.ownRoles)
		{
			if(!roleEnty.unlock)
			{
				Vo_Role tempR = Factory_Role.instance.getRole(roleEnty.roleId);
				// Hidden and not rare; getRIds_L_NH_NR below takes the not-hidden, not-rare ones.
				if(tempR.hide&&(!tempR.rare))
				{
					tempL.Add(roleEnty.roleId);
				}
			}
		}
		return tempL;
	}
	
	//非隐藏角色排除稀有角色
	public List<string> getRIds_L_NH_NR()
	{
		List<string> tempL = new List<string>();
		
		foreach(Vo_EntyRole roleEnty in player.ownRoles)
		{
			if(!roleEnty.unlock)
			{
				Vo_Role tempR = Factory_Role.instance.getRole(roleEnty.roleId);
				if(!tempR.hide&&(!tempR.rare))
				{
					tempL.Add(roleEnty.roleId);
				}
			}
		}
		return tempL;
	}
	#endregion
	
	//未解锁的角色
	public List<string> getRIds_L()
	{
		// Every locked owned role, whatever its hide or rare flags.
		List<string> tempL = new List<string>();
		
		foreach(Vo_EntyRole roleEnty in player.ownRoles)
		{
			if(!roleEnty.unlock)
			{
				tempL.Add(roleEnty.roleId);
			}
		}
		return tempL;
	}
}
