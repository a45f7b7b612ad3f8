/*
 * Reads goddess config as clones and keeps the player's per-goddess use counts and current goddess
 * in the shared save, saving after each change.
 */
using System.Collections.Generic;
using UnityEngine;
//女神服务
public class ServiceUnit_Goddess : ServiceUnit_Base
{
	public ServiceUnit_Goddess (ServiceArchive sa):base(sa)
	{		
	}
	
	#region Libs

	/*
	 * goddess lib 
	 */
	
	public List<Vo_Goddess> getUGs ()
	{
		List<Vo_Goddess> vos = new List<Vo_Goddess> ();
		List<Vo_Goddess> orig = Factory_Goddess.instance.getGoddesses ();
		foreach (Vo_Goddess vo in orig) {
			vos.Add (vo.cloneVo ());
		}
		return vos;
	}

	public Vo_Goddess getUG4C (string id)
	{
		// Returns the factory's own object, not a clone as getUG does.
		Vo_Goddess g=Factory_Goddess.instance.getGoddess (id);
		return g;
	}

	public Vo_Goddess getUG (string id)
	{
		Vo_Goddess g;
		g=Factory_Goddess.instance.getGoddess (id);
		if(g==null){
			return null;
		}
		
		return g.cloneVo ();
	}
	
	
	/*
	 * use count
	 */
	public Vo_EntyUG addGNum (string gId, int count)
	{
		// Returns null without saving when the player owns no entry with that id.
		foreach (Vo_EntyUG eug in player.ownUGs) {
			if (eug.ugId.Equals (gId)) {
				eug.useNum += count;
				serviceArchive.savePlayer ();
				return eug.cloneVo ();
			}
		}
		return null;
	}
	public void useGNum (string gId)
	{
		foreach (Vo_EntyUG eug in player.ownUGs) {
			if (eug.ugId.Equals (gId)) {
				// At 0 the count stays 0 and nothing is saved.
				if (eug.useNum > 0) {
					eug.useNum -= 1;
					serviceArchive.savePlayer ();
				}
				return;
			}
		}
	}
	public void setGNum (string gId, int num)
	{
		foreach (Vo_EntyUG eug in player.ownUGs) {
			if (eug.ugId.Equals (gId)) {
				// Clamps at 0: with useNum 2 and num -5 the count becomes 0 rather than -3.
				if (eug.useNum + num <= 0) {
					eug.useNum = 0;
				} else {
					eug.useNum += num;
				}
				serviceArchive.savePlayer ();
				return;
			}
		}
	}
	
	public Vo_EntyUG getPlayerEUG (string gid)
	{
		foreach (Vo_EntyUG item in player.ownUGs) {
			if (item.ugId.Equals (gid)) {
				return item.cloneVo ();
			}
		}
		return null;
	}
	
	public string getCurrGId ()
	{
		// A null id and an empty id both read as no current goddess.
		if (player.currGoddessId != null && player.currGoddessId.Length > 0) {
			string Cgid = player.currGoddessId;
			return Cgid;
		}
		return null;		
	}

	public void changeCurrG (string ugId)
	{
		player.currGoddessId = ugId;
		serviceArchive.savePlayer ();		
	}
	#endregion
		
}
