/*
 * Loads, creates, updates and saves the single player save that every service unit shares. The
 * constructor first wipes the save when config flags ask for it. It then loads the archive file or
 * builds a fresh player, and adds to a loaded save any entries the config tables have gained.
 * Saving clones the live player, turns gold and item counts back from the Cxor.SetVal form kept in
 * memory, then serializes, DES-encrypts and writes the file; loading runs the same steps in
 * reverse. Other services change the object returned by getPayer and then call savePlayer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class ServiceArchive
{
	/// <summary>
	/// The live player object. getPayer hands out this same reference, so service units edit it
	/// directly rather than a copy.
	/// </summary>
	private Vo_Player player;

	public ServiceArchive ()
	{
		initData();
	}
	private static string point = ".";
	/// <summary>
	/// Archive file name built as R.archive, a dot, then R.dat.
	/// </summary>
	private static string archiveName = R.archive + point + R.dat;
	private static string archiveHSName = R.archiveHS + point + R.dat;
	
	/// <summary>
	/// PlayerPrefs key marking that the one-time wipe under official_2 has already run.
	/// </summary>
	private static string sa_archiveDelete_2="sa_archiveDelete_2";
	
	private void initData ()
	{
		// Starting as a new player discards both the archive file and all PlayerPrefs.
		if (Factory_ConstLoad.instance.getCL().loginNewPlayer) {
			deleteArchive();
		}
		if(Factory_ConstLoad.instance.getCL().official_2){//如果为正式版,而且没有更新过存档
			if(!PlayerPrefs.HasKey(sa_archiveDelete_2)){
				deleteArchive();
				// The marker is written after deleteArchive because DeleteAll would erase it; once
				// it is set, later launches skip this wipe.
				PlayerPrefs.SetInt(sa_archiveDelete_2,1);
			}
		}


		// A fresh player built here is not written to disk until something calls savePlayer.
		player = getPlayerArchive ();
		if (player == null) {
			player = newPlayer ();
		} else {
			//配置表升级处理逻辑,读写角色时候读取配置表更新存档中角色一项
			updateConfigData ();			
		}
	}
	public void deleteArchive(){
		clearPlayerArchive ();
		// DeleteAll clears every PlayerPrefs key, including first-appear tips, the stored play
		// stage and the wipe marker.
		PlayerPrefs.DeleteAll();
	}

	//数据更新时,增加对应的属性
	private void updateConfigData ()
	{
		//角色更新
		if(player.ownRoles.Count<Factory_Role.instance.getRoles().Count){
			// Each block runs only when the save holds fewer entries than the config table. It
			// indexes the owned ids, then appends a default entry for each missing id; for
			// example, 3 saved roles against 5 configured adds the 2 absent ids. Hashtable.Add
			// throws if the save holds a duplicate id.
			Hashtable hash=new Hashtable();
			foreach(Vo_EntyRole orl in player.ownRoles){
				hash.Add(orl.roleId,orl);
			}
			foreach(Vo_Role rol in Factory_Role.instance.getRoles()){
				if(!hash.ContainsKey(rol.roleId))
				{
					player.ownRoles.Add(new Vo_EntyRole(rol.roleId));
				}
			}
		}
		//载具更新
		if(player.ownVehicles.Count < Factory_Vehicles.instance.getVehicles().Count){
			Hashtable hash=new Hashtable();
			foreach(Vo_EntyVehicles ov in player.ownVehicles){
				hash.Add(ov.id,ov);
			}
			foreach(Vo_Vehicles v in Factory_Vehicles.instance.getVehicles()){
				if(!hash.ContainsKey(v.id)){
					player.ownVehicles.Add(new Vo_EntyVehicles(v.id));
				}
			}
		}
		//女神更新
		if(player.ownUGs.Count<Factory_Goddess.instance.getGoddesses().Count){
			Hashtable hash=new Hashtable();
			foreach(Vo_EntyUG oug in player.ownUGs){
				hash.Add(oug.ugId,oug);
			}
			foreach(Vo_Goddess g in Factory_Goddess.instance.getGoddesses()){
				if(!hash.ContainsKey(g.id)){
					player.ownUGs.Add(new Vo_EntyUG(g.id));
				}
			}
		}
		//闯关更新
		if(player.ownStages.Count<Factory_Stage.instance.getStages().Count){
			// After this top-up, stages are re-sorted with GameSort.compareEntyStage so that new
			// ones take their ordered place.
			Hashtable hash=new Hashtable();
			foreach(Vo_EntyStage os in player.ownStages){
				hash.Add(os.stageId,os);
			}
			foreach(Vo_Stage s in Factory_Stage.instance.getStages()){
				if(!hash.ContainsKey(s.stageId))
				{
					player.ownStages.Add(new Vo_EntyStage(s.stageId));
				}
			}
			//排序,取第一个为最前面关卡
			player.ownStages.Sort(GameSort.compareEntyStage);
		}
		//任务更新
		if(player.ownTaskNs==null||player.ownTaskNs.Count<1){
			// Tasks are seeded only for a null or empty task list, and only while this PlayerPrefs
			// key is absent. Each seeded task starts at 0 and 0 and is reported to
			// TG_Analysisor_android.
			if(!PlayerPrefs.HasKey("KEY_Taskn_Build_RW41")){
				player.ownTaskNs=new List<Vo_EntyTaskN>();
				List<Vo_TaskN> list=Factory_TaskN.instance.getList_NewUserTask();
				if(list.Count>0){
					foreach(Vo_TaskN taskn in list){
						player.ownTaskNs.Add(new Vo_EntyTaskN(taskn.id,0f,0f));
						TG_Analysisor_android.td_OnMission(taskn.id,101,string.Empty);
					}
				}
			}
		}
	}
	
	private Vo_Player newPlayer ()
	{
		Vo_ConstLoad cl=Factory_ConstLoad.instance.getCL();
		Vo_Player p = new Vo_Player ();
		// The device's unique identifier becomes the player id.
		p.playerId = SystemInfo.deviceUniqueIdentifier;
		p.palyerName = cl.playerName + Factory_Name.instance.getName();
		p.man = cl.initialSex;
		p.creatTime = System.DateTime.UtcNow;
		/*
		 * 初始化金币
		 */
		p.gold=Cxor.SetVal(cl.gold);
		/*
		 * 初始化当前角色
		 */
		p.currRoleId = cl.initialRole;
		/*
		 * 初始化当前载具
		 */
		if(cl.initialVehicles!=null&&cl.initialVehicles.Length>0){
			// Left unset when the config gives no initial vehicle.
			p.currVehicleId=cl.initialVehicles;
		}
		/*
		 * 初始化宝箱times
		 */
		p.recentlyOpenChestTime=cl.iroct;
		p.openChestTime=cl.ioct;
		/*
		 * 初始化存档时间
		 */
		p.recentlySaveTime=cl.irst;
		//任务相关,二维码,邀请,分享成就结果
		
		/*
		 * 初始化任务统计
		 */
		p.times_completeTrack=0;
		/*
		 * 初始化邀请好友统计
		 */
		p.times_invitePlayer=0;
		/*
		 * 初始化分享成就统计
		 */
		p.times_shareAchievement=0;
		/*
		 * 初始化分享统计统计
		 */
		p.times_share=0;
		/*
		 * 初始化绑定奖励统计统计
		 */
		p.times_binding=0;
		/*
		 * 初始化付费统计统计
		 */
		p.times_pay=0;
		return p;
	}
	
	
	
	public Vo_Player getPayer ()
	{
		return player;
	}
	
	public void savePlayer ()
	{
		// A save is skipped unless the clock has moved past recentlySaveTime, so repeated calls
		// within one clock value write only once. recentlySaveTime is stamped before the write.
		if (Clock.getInstance ().getUTFLongNow () > player.recentlySaveTime){
			player.recentlySaveTime = Clock.getInstance ().getUTFLongNow ();
			// Only the clone is converted with Cxor.GetVal and written.
			Vo_Player vo = player.cloneVo();
			vo.gold=Cxor.GetVal(vo.gold);
			if(vo.ownItems!=null){
				foreach(Vo_EntyItem vi in vo.ownItems){
					vi.count=Cxor.GetVal(vi.count);
				}
			}
			saveArchive (vo,false);
		}
	}



	private Vo_Player getPlayerArchive ()
	{
		Vo_Player vo=(Vo_Player)getArchive (typeof(Vo_Player),false);
		if (vo != null){
			// Values read from disk are plain, so they are put into SetVal form before the player
			// is used.
			vo.gold=Cxor.SetVal(vo.gold);
			if(vo.ownItems!=null){
				foreach(Vo_EntyItem vi in vo.ownItems){
					vi.count=Cxor.SetVal(vi.count);
				}
			}
		}
		
		// Null when no archive file exists.
		return vo;
	}
	//删除player存档
	private void clearPlayerArchive(){
		clearArchive(false);
	}
	
	/*
	 * archive
	 */
		
	//存档
	private static void saveArchive (object obj,bool isAHS)
	{
		// Serializes, DES-encrypts with DevTools.getDESIdentifier() as the key, then writes to the
		// plain or HS file chosen by isAHS.
		string fileText = DevTools.Serializer (obj);
		fileText = DES.EncryptDES (fileText, DevTools.getDESIdentifier ());
		if (isAHS) {
			DevTools.writeArchive (fileText, archiveHSName);				
		} else {
			DevTools.writeArchive (fileText, archiveName);			
		}
		
	}
	//获取存档
	private static object getArchive (Type type,bool isAHS)
	{
		string archiveName_ = null;
		if (isAHS) {
			archiveName_ = archiveHSName;				
		} else {
			archiveName_ = archiveName;			
		}
		
		
		string archive = DevTools.readArchive (archiveName_);
		// A null read means there is no file; decryption and deserialization run only on existing
		// content.
		if (archive != null) {
			archive = DES.DecryptDES (archive, DevTools.getDESIdentifier ());
			object obj = DevTools.Deserialize (archive, type);
			return obj;
		}
		return null;
		
	}
	
	private static void clearArchive(bool isAHS)
	{
		string archiveName_ = null;
		if (isAHS) {
			archiveName_ = archiveHSName;				
		} else {
			archiveName_ = archiveName;			
		}
	
		DevTools.deleteArchive(archiveName_);
	}
}
