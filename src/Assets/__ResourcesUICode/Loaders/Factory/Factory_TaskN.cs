/*
 * Loads task definitions from the "taskN" XML and sorts them in one pass into several views: a
 * Hashtable by id, a list of daily tasks, and a list of tasks started on first entry into the
 * game. A further view, ht_NextTasks, maps a task id to the tasks that become available when that
 * task is completed. creatInstance must run before instance is used, and the getters hand out the
 * stored collections directly. buildVo and shengChengRWS build Vo_TaskN objects in code with the
 * same fields the XML supplies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Factory_TaskN : Factory_Base {
	static private Factory_Base s_Instance;
	private Hashtable hashTable;
	private List<Vo_TaskN> list;
	private List<Vo_TaskN> list_DailyTask;
	private List<Vo_TaskN> list_NewUserTask;
	/// <summary>
	/// Key is the id of a completed task, taken from a dependent task's t_triggerValues. Value is a
	/// List&lt;Vo_TaskN&gt; of the tasks it unlocks, in file order.
	/// </summary>
	private Hashtable ht_NextTasks;
	public Factory_TaskN(){}
	public static Factory_TaskN instance
	{
		get { return (Factory_TaskN)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_TaskN();
		s_Instance.Init(assetBundle);
	}
	
	public override void Init (AssetBundleRes assetBundle)
	{
		// newList creates missing containers but does not empty existing ones, so the lists start
		// empty only on a fresh instance.
		newList ();
		string data = DevTools.readFileXml(assetBundle,"taskN");
		list = (List<Vo_TaskN>)DevTools.Deserialize(data, typeof(List<Vo_TaskN>));
		foreach(Vo_TaskN  vo in list){
			// Every entry must have a non-null t_type, since Equals is called on it directly. The
			// daily check and the trigger checks are independent, so a daily task can also land in
			// a trigger group.
			hashTable.Add(vo.id,vo);
			if(vo.t_type.Equals("daily")){
				list_DailyTask.Add(vo);
			}
			// firstEnterGame and complete are exclusive branches. Any other trigger type, or none,
			// leaves the task out of both trigger collections.
			if(vo.t_triggerType!=null&&vo.t_triggerType.Equals("firstEnterGame")){
				list_NewUserTask.Add(vo);
			}else if(vo.t_triggerType!=null&&vo.t_triggerType.Equals("complete")&&vo.t_triggerValues!=null&&vo.t_triggerValues.Length>0){
				// Example: tasks B and C whose t_triggerValues are both "A" give ht_NextTasks["A"]
				// = [B, C]. The first creates the list and the second appends to it.
				if(ht_NextTasks.ContainsKey(vo.t_triggerValues)){
					(ht_NextTasks[vo.t_triggerValues] as List<Vo_TaskN>).Add(vo);
				}else{
					List<Vo_TaskN> listTask=new List<Vo_TaskN>();
					listTask.Add(vo);
					ht_NextTasks.Add(vo.t_triggerValues,listTask);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs before parsing so Init can add into the shared collections. list itself is not created
	/// here because Init assigns it from the deserializer.
	/// </summary>
	private void newList ()
	{
		if (hashTable == null) {
			hashTable = new Hashtable ();
		}
		if (list_DailyTask == null) {
			list_DailyTask = new List<Vo_TaskN> ();
		}
		if (list_NewUserTask == null) {
			list_NewUserTask = new List<Vo_TaskN> ();
		}
		if (ht_NextTasks == null) {
			ht_NextTasks = new Hashtable ();
		}
	}
	public Vo_TaskN getVo(string Id)
	{
		if (hashTable.ContainsKey (Id)) {
			return hashTable[Id] as Vo_TaskN;
		}
		return null;
	}
	/**
	 * 返回所有任务
	 */
	public List<Vo_TaskN> getList()
	{
		return list;
	}
	/**
	 * 返回所有每日任务
	 * */
	public List<Vo_TaskN> getList_DailyTask()
	{
		return list_DailyTask;
	}
	/**
	 * 返回所有新用户任务
	 * */
	public List<Vo_TaskN> getList_NewUserTask()
	{
		return list_NewUserTask;
	}
	/** 返回触发taskId的所有任务列表
	 * */
	public List<Vo_TaskN> getList_NextTasks(string taskId)
	{
		// Returns null, not an empty list, when no task is triggered by taskId, so callers must
		// check for null.
		if(ht_NextTasks.ContainsKey(taskId)){
			return ht_NextTasks[taskId] as List<Vo_TaskN>;
		}
		return null;
	}
	
	/// <summary>
	/// Appends a fixed set of novice and daily tasks to list, creating list first if it is null,
	/// and returns that same list with any earlier entries kept. Each complete trigger names an
	/// earlier id; for example, RW_8 and RW_9 both follow RW_7.
	/// </summary>
	private List<Vo_TaskN> shengChengRWS ()
	{
		if (list == null) {
			list = new List<Vo_TaskN> ();
		}
		
		list.Add (buildVo ("novice","RW_1",false,"upgradeRole","level",2,null,null,2,"DJ_13","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_2",false,"unlockVehicles","frequency",1,"complete","RW_1",500,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_3",false,"upgradeVehicles","level",2,"complete","RW_2",500,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_4",false,"buyProps","DJ_15",1,"complete","RW_3",500,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_5",false,"usedVInitiative","frequency",3,"complete","RW_4",300,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_6",false,"buyProps","DJ_6",1,"complete","RW_5",400,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_7",false,"operationalTasks","twoJump",1,"complete","RW_6",300,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_8",false,"bindingPlatform","frequency",1,"complete","RW_7",1000,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_9",false,"shareAchievement","frequency",1,"complete","RW_7",100,"DJ_13","itemAction","11","11",null));
		
		list.Add (buildVo ("novice","RW_50",false,"resurrection","frequency",1,null,null,6,"DJ_13","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_51",false,"operationalTasks","stampede",3,"complete","RW_50",300,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_52",false,"operationalTasks","maxBatter",5,"complete","RW_51",300,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_53",false,"useGoddess","frequency",1,"complete","RW_52",2,"DJ_13","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_54",false,"operationalTasks","collisionDO",5,"complete","RW_53",300,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_55",false,"getTrackStar","num",2,"complete","RW_54",500,"DJ_12","itemAction","11","11",null));
		
		list.Add (buildVo ("novice","RW_56",false,"buyProps","DJ_21",1,"complete","RW_55",400,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_57",false,"buyProps","DJ_1",1,"complete","RW_56",400,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_58",false,"buyProps","DJ_18",1,"complete","RW_57",100,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_59",false,"buyProps","DJ_20",1,"complete","RW_58",400,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_60",false,"unlockRole","num",1,"complete","RW_59",2000,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("novice","RW_61",false,"rateTheGame","frequency",1,"complete","RW_60",20,"DJ_13","itemAction","11","11",null));
		
		list.Add (buildVo ("daily","RW_41",true,"getScore","num",10000,"complete","RW_7",2,"DJ_13","itemAction",string.Empty,string.Empty,null));
		list.Add (buildVo ("daily","RW_42",true,"getTrackStar","num",3,"complete","RW_41",3,"DJ_13","itemAction","11","11",null));
		list.Add (buildVo ("daily","RW_43",true,"operationalTasks","batterTotal",30,"complete","RW_41",3,"DJ_13","itemAction","11","11",null));
		list.Add (buildVo ("daily","RW_44",true,"useGoddess","frequency",4,"complete","RW_41",500,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("daily","RW_45",true,"resurrection","frequency",5,"complete","RW_41",5,"DJ_13","itemAction","11","11",null));
		list.Add (buildVo ("daily","RW_46",true,"usedVehicles","frequency",5,"complete","RW_41",500,"DJ_12","itemAction","11","11",null));
		list.Add (buildVo ("daily","RW_47",true,"a_d_usedProps","DJ_1",5,"complete","RW_41",5,"DJ_13","itemAction","11","11",null));
		list.Add (buildVo ("daily","RW_48",true,"usedProps","DJ_18",5,"complete","RW_41",2,"DJ_13","itemAction","11","11",null));
		list.Add (buildVo ("daily","RW_49",true,"rankingTask","rankAdvanced",10,"complete","RW_41",300,"DJ_12","itemAction","11","11",null));
		
		return list;
	}

	/// <summary>
	/// Copies the arguments onto a new Vo_TaskN: name goes to t_name, des to t_des and tValue to
	/// t_taskValue, while tr_count, tr_objId and tr_type fill the reward fields. A null
	/// triggerType, triggerValue or tr_des leaves that field at whatever Vo_TaskN initializes it
	/// to.
	/// </summary>
	private Vo_TaskN buildVo( string type ,string id, bool repeat, string action, string taskType, int tValue,string triggerType,string triggerValue,int tr_count,string tr_objId,  string tr_type, string name, string des, string tr_des)
	{
		Vo_TaskN vo = new Vo_TaskN ();
		vo.t_type = type;
		vo.id = id;
		vo.t_name = name;
		vo.t_repeat = repeat;
		vo.t_taskAction=action;
		if (type != null) {
			vo.t_taskType=taskType;
		}
		vo.t_taskValue = tValue;
		if (triggerType != null) {
			vo.t_triggerType=triggerType;
		}
		if (triggerValue != null) {
			vo.t_triggerValues = triggerValue;
		}
		
		vo.t_des = des;
		vo.tr_count = tr_count;
		if (tr_des != null) {
			vo.tr_des = tr_des;
		}
		vo.tr_objId = tr_objId;
		vo.tr_type = tr_type;
		return vo;
	}
}
