/*
 * Answers item and chest-reward queries from the config factories and changes the player's owned
 * item list in the shared save. Item counts in memory are kept in Cxor.SetVal form, so every read
 * and write of a count passes through Cxor.GetVal and Cxor.SetVal. Chest draws turn configured
 * probabilities into integer weights and pick one with DevTools.getObjByOdds. First-appear tips
 * are flags in PlayerPrefs, keyed per object id.
 */
using System.Collections.Generic;
using UnityEngine;
//道具服务
public class ServiceUnit_Item : ServiceUnit_Base
{
	public ServiceUnit_Item (ServiceArchive sa):base(sa)
	{		
	}
		
	
	/// <summary>
	/// PlayerPrefs key pattern; the object id fills {0}.
	/// </summary>
	private static string fAppear="firstAppear_{0}";

	public List<Vo_Item> getAllItems ()
	{
		List<Vo_Item> vos = new List<Vo_Item> ();
		List<Vo_Item> orig = Factory_Item.instance.getItems ();
		foreach (Vo_Item vo in orig) {
			vos.Add (vo.cloneVo ());
		}
		return vos;
	}
	
	public Vo_Item getItem (string itemXID)
	{		
		Vo_Item orig = Factory_Item.instance.getItem (itemXID);
		if( orig==null){
			return null;
		}		
		return orig.cloneVo ();
	}
	/// <summary>
	/// Returns the factory's own object rather than a clone.
	/// </summary>
	public Vo_Item getItem4C (string itemXID)
	{
		Vo_Item orig = Factory_Item.instance.getItem (itemXID);
		if( orig==null){
			return null;
		}
		return orig;
	}

	public int getP_Gem ()
	{
		// Reads the DJ_13 entry through getPlayerItem; getGem reads the same id straight from the
		// owned list.
		Vo_Item gem = getPlayerItem ("DJ_13");
		if (gem != null) {
			return gem.count;
		}
		return 0;
	}
		
	//使用或出售道具
	public bool useOrSellItem (string itemXID, int count,bool save)
	{	
		// A zero or negative count, an item the player does not own, or too small a stock all
		// return false and change nothing.
		if (count > 0) {			
			foreach (Vo_EntyItem item in player.ownItems) {
				if (item.itemId.Equals (itemXID)) {
					Vo_EntyItem orig = item;
					if ( Cxor.GetVal(orig.count)>= count){
						int temp = Cxor.GetVal(orig.count)- count;
						// An entry used down to exactly 0 is removed. The method returns right
						// after this, so the foreach never continues over the changed list.
						if (temp <= 0) {
							player.ownItems.Remove (orig);
						} else {
							orig.count=Cxor.SetVal(temp);
						}

						if(count>0){
							/*
							 * 物品消耗统计
							 */
							TG_Analysisor_android.td_OnUse(itemXID, count);
							//靛青活动埋点
							UActivity.tryDoActivity_ACT3(itemXID,count);
						}

						if(save){
							serviceArchive.savePlayer ();	
						}
						return true;
					}
				}

			}
		}
		return false;
	}
	public Vo_EntyItem receiveItem (string itemXID, int count ,bool save)
	{	
		Vo_EntyItem vo=null;
		// Only positive counts add stock: an owned entry's count grows in place, otherwise the new
		// entry is appended.
		if (count > 0) {
			
			string id=itemXID;
			bool contain=false;
			
			foreach (Vo_EntyItem item in player.ownItems) {
				if (item.itemId.Equals (id)) {
					contain = true;
					item.count=Cxor.SetVal(Cxor.GetVal(item.count)+count);
					break;
				}
			}
			// The returned entry holds only the received amount in SetVal form, not the new total,
			// and is not the stored entry when the item was already owned.
			vo=new Vo_EntyItem(itemXID,Cxor.SetVal(count));

			if (!contain) {
				player.ownItems.Add(vo);
			}
			if(save){
				serviceArchive.savePlayer ();	
			}
		}
		// A negative count changes nothing in the save but is still reported as usage.
		if (count < 0) {
			TG_Analysisor_android.td_OnUse (itemXID, count);
//靛青活动埋点
			UActivity.tryDoActivity_ACT3(itemXID,count);
		}
		return vo;
	}
	//由道具产生故事及行为
	public void itemEffect (string itemXID, int count)
	{
	}	
	public Vo_Item getPlayerItem (string itemId)
	{
		foreach (Vo_EntyItem item in player.ownItems) {
			if(item.itemId.Equals(itemId))
			{
				// Builds a clone of the config item and fills it from the owned entry.
				Vo_Item vo=Factory_Item.instance.getItem (item.itemId).cloneVo();
				vo.fillVo_Item(item);
				return vo;
			}
		}
		return null;
	}
	public int getGem() {
		foreach (Vo_EntyItem item in player.ownItems) {
			if(item.itemId.Equals("DJ_13"))
			{
				return Cxor.GetVal(item.count);
			}
		}
		return 0;
	}
	public bool enoughItem (string itemId, int count)
	{
		// Zero or negative counts always give false.
		if (count > 0) {
			foreach (Vo_EntyItem item in player.ownItems) {			
				if(item.itemId.Equals(itemId)&& Cxor.GetVal(item.count)>= count){
					return true;
				}					
			}
		}		
		return false;
	}


	public List<Vo_Reward> getFirstChargeReward(){
		List<Vo_Reward> origin=Factory_FirstChargeReward.instance.getCRs();
		List<Vo_Reward> list=new List<Vo_Reward>();
		foreach(Vo_Reward vo in origin){
			list.Add(vo.cloneVo());
		}
		return list;
	}

	//抽取宝箱库
	public  Vo_ChestReward getCRByProbability()
	{
		List<Vo_ChestReward> cr_origin=Factory_ChestReward.instance.getCRs();

		List<int> roundCrNum =new List<int>();
		int totalRoundCrNum=0;
		foreach(Vo_ChestReward vo in cr_origin){
			// Probability times 100 becomes an integer weight; for example, 0.3 gives 30.
			// int.Parse throws if the product is not whole at 7 significant digits, so
			// probabilities need at most two decimals.
			int crNum=int.Parse((vo.probability*100).ToString("G7"));//Unity(Mono)的float.ToString()是7位有效数字
			totalRoundCrNum+=crNum;
			roundCrNum.Add(crNum);
		}
		// Weights under 100 get an extra slot holding the remainder; for example, 30 + 45 adds 25.
		// When that slot is drawn, the index equals the table size and null is returned. A total
		// of 100 or more adds no slot.
		if(totalRoundCrNum<100){
			roundCrNum.Add(100-totalRoundCrNum);
		}
		
		int drawnIndex = DevTools.getObjByOdds(roundCrNum);
		roundCrNum=null;
		
		Vo_ChestReward cr;
		if ( drawnIndex < cr_origin.Count) {
			cr=cr_origin[drawnIndex].cloneVo();
		}else{
			cr=null;
		}
		return cr;
	}

	//抽取宝箱库
	public  Vo_GoddessChest getGCByProbability()
	{
		// Draws from Factory_GoddessChest with the same weight rules as getCRByProbability,
		// including null for the remainder slot.
		List<Vo_GoddessChest> cr_origin=Factory_GoddessChest.instance.getGCs();
		
		List<int> roundCrNum =new List<int>();
		int totalRoundCrNum=0;
		foreach(Vo_GoddessChest vo in cr_origin){
			int crNum=int.Parse((vo.probability*100).ToString("G7"));//Unity(Mono)的float.ToString()是7位有效数字
			totalRoundCrNum+=crNum;
			roundCrNum.Add(crNum);
		}
		if(totalRoundCrNum<100){
			roundCrNum.Add(100-totalRoundCrNum);
		}
		
		int drawnIndex = DevTools.getObjByOdds(roundCrNum);
		roundCrNum=null;
		
		Vo_GoddessChest cr;
		if ( drawnIndex < cr_origin.Count) {
			cr=cr_origin[drawnIndex].cloneVo();
		}else{
			cr=null;
		}
		return cr;
	}

	/*
	 * 获得首次tips
	 */
	public bool firstAppear(string objId){
		// Returns true once the key has been stored, and false for a null or empty id.
		if(objId==null||objId.Length<1){
			return false;
		}
		
		string keyAppear=string.Format(fAppear,objId);
		
		return PlayerPrefs.HasKey(keyAppear);
	} 
	
	public void putFirstAppear(string objId){
		
		if(objId==null||objId.Length<1){
			return ;
		}
		
		// The stored value is the key string itself; only the key's presence is ever checked.
		string keyAppear=string.Format(fAppear,objId);
		
		if(!firstAppear(keyAppear)){
			PlayerPrefs.SetString(keyAppear,keyAppear);
		}
		
	}
	
	
}
