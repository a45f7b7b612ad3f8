/*
 * Changes and reads the shared player's gold, name, sex, action counters and first-charge flag,
 * saving through ServiceArchive after changes. Gold is held in Cxor.SetVal form, so it is read
 * with Cxor.GetVal and written back with Cxor.SetVal. Each counter setter adds a signed amount and
 * floors the result at 0.
 */
using UnityEngine;

public class ServiceUnit_Player : ServiceUnit_Base
{
	public ServiceUnit_Player (ServiceArchive sa):base(sa)
	{		
	}
		
	public void addGold (int gold , bool save)
	{
		// Non-positive amounts are ignored. If the sum overflows int and wraps negative, gold is
		// set to 0.
		if (gold > 0) {
			if(Cxor.GetVal(player.gold)+gold<0){
				player.gold=Cxor.SetVal(0);
			}else{
				player.gold=Cxor.SetVal(Cxor.GetVal(player.gold)+gold);
			}
			if(save)
				serviceArchive.savePlayer ();
		}
	}
	
	public void useGold (int gold, bool save)
	{
		if (gold > 0) {
			// Spending more than the balance sets gold to 0 instead of failing; for example, 50
			// gold minus 80 gives 0. enoughGold can tell beforehand whether the balance covers the
			// cost.
			if(Cxor.GetVal(player.gold)-gold<0){
				player.gold=Cxor.SetVal(0);
			}else{
				player.gold=Cxor.SetVal(Cxor.GetVal(player.gold) - gold);
			}
			if(save)
				serviceArchive.savePlayer ();
		}
	}

	public int getGold(){
		return Cxor.GetVal(player.gold);
	}

	
	public bool setMale (bool male)
	{
		player.man = male;
		serviceArchive.savePlayer ();		
		return player.man; 
	}
	
	public bool setName (string name)
	{
		player.palyerName = name;
		serviceArchive.savePlayer ();
		return player.man; 
	}


	public string changeName (string name)
	{
		// A null name is ignored; the current name is returned either way.
		if(name!=null){
			player.palyerName = name;
			serviceArchive.savePlayer ();	
		}
		return player.palyerName; 
	}
	//判断当前玩家Gold是否足够
	public bool enoughGold (int gold)
	{
		// Zero or negative amounts give false.
		if (gold > 0) {
			return Cxor.GetVal(player.gold) >= gold;
		}
		return false;
	}

	public Vo_PlayerInfo getPlayer(){
		return new Vo_PlayerInfo(player);
	} 

	public Vo_PlayerInfo getPlayerBase(){
		return new Vo_PlayerInfo(player,true);
	} 
	
	/*
	 * 任务统计
	 */
	public int setCompleteTrackTimes(int num,bool save){
		// num may be negative; for example, 2 with num -5 gives 0. Unlike the other counter
		// setters, this one saves only when save is true.
		if (player.times_completeTrack+num>=0) {
			player.times_completeTrack+=num;	
		}else{
			player.times_completeTrack=0;
		}
		if(save)
			serviceArchive.savePlayer ();
		return player.times_completeTrack;
	}

	public int getCompleteTrackTimes(){

		return player.times_completeTrack;
	}

	
	/*
	 * 邀请好友统计
	 */
	public int setInvitePlayerTimes(int num){
		if (player.times_invitePlayer+num>=0) {
			player.times_invitePlayer+=num;	
		}else{
			player.times_invitePlayer=0;
		}
		serviceArchive.savePlayer ();

		return player.times_invitePlayer;
	}

	/*
	 * 分享成就
	 */
	public int setShareAchievementTimes(int num){
		if (player.times_shareAchievement+num>=0) {
			player.times_shareAchievement+=num;	
		}else{
			player.times_shareAchievement=0;
		}
		serviceArchive.savePlayer ();

		return player.times_shareAchievement;
	}


	/*
	 * 分享——领金币
	 */
	public int setShareTimes(int num){
		if (player.times_share+num>=0) {
			player.times_share+=num;	
		}else{
			player.times_share=0;
		}
		serviceArchive.savePlayer ();
		
		return player.times_share;
	}
	/*
	 * 绑定——领金币
	 */
	public int setBindingTimes(int num){
		if (player.times_binding+num>=0) {
			player.times_binding+=num;	
		}else{
			player.times_binding=0;
		}
		serviceArchive.savePlayer ();
		
		return player.times_binding;
	}

	public int getBindingTimes(){
		return player.times_binding;
	}

	/*
	 * 付费——领金币
	 */
	public int setPayTimes(int num){
		if (player.times_pay+num>=0) {
			player.times_pay+=num;	
		}else{
			player.times_pay=0;
		}
		serviceArchive.savePlayer ();
		
		return player.times_pay;
	}

	public int getPayTimes(){
		return player.times_pay;
	}


	/*
	 *设置是否已领取首次充值奖励
	 */
	public bool setGetRewardFC(bool b){
		player.getRewardFC=b;
		serviceArchive.savePlayer();
		
		return player.getRewardFC;
	}
	
	public bool getRewardFC(){
		return player.getRewardFC;
	}
}
