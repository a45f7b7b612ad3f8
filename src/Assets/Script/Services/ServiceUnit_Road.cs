/*
 * Builds and serves the queue of road segments for a run. initRoadList seeds the queue and calls
 * initData, which appends segments according to test mode, the player's completed-track count and
 * the stage. getRoads takes segments from the front and refills the queue when it is empty in
 * stage "0". Around each removal it updates shared counters, the appearance tables and analytics,
 * and it can insert RT_2 or RT_3 segments at the front. Every queued segment passes through
 * filterRoad, which rolls each cell's objects against their probabilities. r_c_resetData clears
 * all counters, flags and tables between runs.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ServiceUnit_Road : ServiceUnit_Base
{

	/// <summary>
	/// Size of the last batch loaded by initData, reported by getRMax; it does not go down as
	/// getRoads removes segments.
	/// </summary>
	private int maxCount = 0;
	
	/// <summary>
	/// Index 0 is the next segment getRoads returns; insertRoad puts segments at the front, while
	/// addRoad and addRoadById put them at the end.
	/// </summary>
	private List<Vo_RoadType> roadList;
	
	//记录各个dj只显示一次
	private bool dj_1_use = false;
	private bool dj_2_use = false;
	private bool dj_3_use = false;
	private bool dj_4_use = false;
	private bool dj_5_use = false;
	
	/**已出现道路*/
	private Hashtable roadAppear_RT_0_1 = new Hashtable();
	/**SP18-ST1随机道路;00-04可重复*/
	private Hashtable roadAppear_RT_0_2_SP18_ST1 = new Hashtable();
	/**SP20-ST1随机道路*/
	private Hashtable roadAppear_RT_0_2_SP20_ST1 = new Hashtable();
	/**SP25-ST2随机道路*/
	private Hashtable roadAppear_RT_0_2_SP25_ST2 = new Hashtable();
	/**SP32-ST2随机道路*/
	private Hashtable roadAppear_RT_0_2_SP32_ST2 = new Hashtable();
	
	//用来记录类型为"0"的RT_0_1 at 阶段
	private bool rt_0_1_over = false;
	//THE 地图总计数 at 阶段
	private int num_totalRoad = 0;
	//用来记录类型为"0"的RT_0_2
	private int num_roadRT_0_2 = 0;
	
	/// <summary>
	/// Limits the RT_2 insertion in logicAfterRemoveRoad to once per RT_0_2 cycle;
	/// r_c_Reset_roadRT_0_2 clears it.
	/// </summary>
	private bool use_rt_2_To_rt_0_2 = false;
	//用来记录类型为"2"的RT_2
	private int num_roadRT_2 = 0;
	//用来记录类型为"3"的RT_3
	private int num_roadRT_3 = 0;
	
	//构造
	public ServiceUnit_Road(ServiceArchive sa) : base(sa)
	{
		R.init();
		if (this.roadList == null) 
		{
			this.roadList = new List<Vo_RoadType>();
		}
	}
	
	/*初始化第一段地图*/
	public void initRoadList()
	{
		this.roadList.Clear();
		// This random RT_0_0 seed survives only in the stage-based branches of initData; the test
		// and first-run branches clear the list before filling it.
		this.roadList.Add(filterRoad(getF_RoadRandom_RT_SP("RT_0_0" , CPlayer.Instance.currentSpeed)));
		initData(this.getRPlayerStage());
	}
	
	/*初始化地图*/
	private void initData(string stage)
	{
		// In test mode the queue is the first RT_0_0 road followed by every test road, and
		// maxCount counts only the test roads. For example, 3 test roads give maxCount 3 and a
		// queue of 4.
		if(Service.roadM != ENUMTestState.Normal)
		{
			List<Vo_RoadType> temp = this.getF_RoadListTest();
			this.maxCount = temp.Count;
			
			this.roadList.Clear();
			//先添加开场地图
			this.roadList.Add(filterRoad(getF_RoadList_RT("RT_0_0")[0]));
			//遍历其他想测试的地图加到队列中
			foreach (Vo_RoadType vo in temp)
			{
				Vo_RoadType tempvo = this.filterRoad(vo);
				this.roadList.Add(tempvo);
			}
			return;
		}
		
		// A player with no completed track gets the fixed "99999" list, and their stage is set to
		// "99999". getRoads only refills an empty queue while the stage reads "0".
		if(this.player.times_completeTrack < 1)
		{
			this.setPlayerRStage("99999");
			
			List<Vo_RoadType> temp = this.getF_RoadList("99999");
			this.maxCount = temp.Count;
			
			this.roadList.Clear();
			foreach (Vo_RoadType vo in temp)
			{
				Vo_RoadType tempvo = this.filterRoad(vo);
				this.roadList.Add(tempvo);
			}
		}
		else 
		{
			// Stage "0" appends one segment per call. The first set dj flag, checked in order 1 to
			// 5, picks RT_1_n. Otherwise RT_0_1 is used until num_totalRoad exceeds rt_0_1_Num,
			// and RT_0_2 is used after that. For example, with rt_0_1_Num 10, the call made once
			// 11 roads have been served sets rt_0_1_over, and every later call uses RT_0_2.
			if(stage.Equals("0"))
			{
				string roadT = "RT_0_2"; 
				List<Vo_RoadType> roadLT = new List<Vo_RoadType>();
				
				//dj 1 default
				if(this.dj_1_use)
				{
					roadT = "RT_1_1";
				}
				//dj 2 default
				else if(this.dj_2_use)
				{
					roadT = "RT_1_2";
				}
				//dj 3 default
				else if(this.dj_3_use)
				{
					roadT = "RT_1_3";
				}
				//dj 4 default
				else if(this.dj_4_use)
				{
					roadT = "RT_1_4";
				}
				//dj 5 default
				else if(this.dj_5_use)
				{
					roadT = "RT_1_5";
				}
				//0-01 RT_0_1
				else if(!rt_0_1_over)
				{
					roadT = "RT_0_1";
					
					//0-01 RT_0_2
					if(this.num_totalRoad > Factory_ConstLoad.instance.getCL().rt_0_1_Num)
					{
						this.r_c_setRT_0_1_over(true);
						roadT = "RT_0_2";
					}
				}
				
				//随机完返回vo
				Vo_RoadType retvo = getF_RoadRandom_RT_SP(roadT, CPlayer.Instance.currentSpeed);
				//0-01 RT_0_1
				if(retvo.roadType.Equals("RT_0_1") && retvo.roadId != null && retvo.roadId.Length>0)
				{
					// RT_0_1 draws are repeated until they give an id that is not yet recorded in
					// roadAppear_RT_0_1.
					while(this.road_appeared(retvo.roadId))
					{
						retvo = getF_RoadRandom_RT_SP(roadT, CPlayer.Instance.currentSpeed);
					}
				}
				
				//0-02 RT_0_2
				else if(retvo.roadType.Equals("RT_0_2") && retvo.roadId != null && retvo.roadId.Length>0)
				{
					// Each mapped speed has its own pool of RT_0_2 ids. An empty pool is refilled
					// with every RT_0_2 id for that speed, draws repeat until one lands in the
					// pool, and that id is then removed. As a result, every id in a pool is served
					// once before the pool refills. Speeds with no table skip this step.
					Hashtable tempRToS = this.chooseHtRT_0_2(CPlayer.Instance.currentSpeed);
					if(tempRToS != null)
					{
						if(tempRToS.Count<1)
						{
							this.addHtRT_0_2(CPlayer.Instance.currentSpeed);
						}
						while(!(tempRToS.ContainsKey(retvo.roadId)))
						{
							retvo = getF_RoadRandom_RT_SP(roadT, CPlayer.Instance.currentSpeed);
						}
						this.removeHtRT_0_2(retvo.roadId, CPlayer.Instance.currentSpeed);
					}
				}
				
				roadLT.Add(retvo);
				
			if(roadLT.Count<1)
			{
				roadLT = getF_RoadList(stage);
			}
			// In this branch the batch holds the single chosen segment, so maxCount becomes 1.
			this.maxCount = roadLT.Count;
			
			foreach (Vo_RoadType vo in roadLT)
			{
				Vo_RoadType tempvo = this.filterRoad(vo);
				this.roadList.Add(tempvo);
			}
			}
			else
			{
				// Any other stage appends the fixed "100" list without clearing the queue first.
				List<Vo_RoadType> temp = this.getF_RoadList("100");
				
				this.maxCount = temp.Count;
				
				foreach (Vo_RoadType vo in temp)
				{
					Vo_RoadType tempvo = this.filterRoad(vo);
					this.roadList.Add(tempvo);
				}
			}
		}
	}
	
	/*返回道路剩余数量*/
	public int getRSurplus()
	{
		return this.roadList.Count;
	}
	
	
	/*返回队列的Max*/
	public int getRMax()
	{
		return this.maxCount;
	}
	
	/*清空队列*/
	public void clearRoadList()
	{
		this.roadList.Clear();
	}
	
	/*队列首位插入*/
	public void insertRoad(string roadType)
	{
		// Draws a random segment of the type for the current speed and puts it first, so the next
		// getRoads returns it; a null draw is ignored.
		Vo_RoadType tempVO = getF_RoadRandom_RT_SP(roadType , CPlayer.Instance.currentSpeed);
		if(tempVO != null)
		{
			this.roadList.Insert(0,this.filterRoad(tempVO));
		}
	}
	
	/*队列末尾添加*/
	public void addRoad(string roadType)
	{
		Vo_RoadType tempVO = getF_RoadRandom_RT_SP(roadType , CPlayer.Instance.currentSpeed);
		if(tempVO != null)
		{
			this.roadList.Add(this.filterRoad(tempVO));
		}
	}
	
	/*queue addrong by ID append at the end = roadID*/
	private void addRoadById(string roadID){
		// Appends the segment with this exact id; unknown ids add nothing.
		Vo_RoadType tempVo = getF_RoadByRID(roadID);
		if (tempVo != null) {
			roadList.Add(this.filterRoad(tempVo));
		}
	}
	
	/*逐块返回地图*/
	public Vo_RoadType getRoads()
	{
		Vo_RoadType returnVo = null;
		// Only stage "0" rebuilds an empty queue, and each rebuild adds a single segment.
		if(this.roadList.Count<1 && getRPlayerStage().Equals("0"))//重编地图 哺乳期循环
		{
			this.initData(this.getRPlayerStage());
		}
		if(this.roadList.Count > 0)
		{
			// logicBeforeRemoveRoad runs while the segment is still at index 0, and it may append
			// a chained nextRID road to the end. logicAfterRemoveRoad runs after the removal, so
			// its front insertions become the very next segments.
			returnVo = this.roadList[0];
			//返回道路之前的逻辑处理
			logicBeforeRemoveRoad(returnVo);
			this.roadList.RemoveAt(0);
			//返回道路之后的逻辑处理
			logicAfterRemoveRoad();
		}
		else
		{
			returnVo = null;
		}
		return returnVo;
	}
	
	//返回道路之前的逻辑处理
	void logicBeforeRemoveRoad(Vo_RoadType returnVo)
	{
		// Every served segment counts here, including those with no type; this total drives the
		// rt_0_1_Num switch and useSTCity.
		this.r_c_SetNum_totalRoad(1);
		if(returnVo.roadType != null && returnVo.roadType.Length > 0 )
		{
			// R.rtc maps the road type to the name used for mission analytics. The first road
			// starts a mission (flag 0). When the name changes, the new mission starts and the
			// previous one ends (flag 1).
			string roadTypeStr = R.rtc[returnVo.roadType].ToString();
			Logcat.LogFm("roadId = {2} , roadType = {0} :{1} ,Tris = {3}" , returnVo.roadType , roadTypeStr, returnVo.roadId, returnVo.tris);
			
			if(Whiteboard.currRoadTypeName == null)
			{
				Whiteboard.currRoadTypeName = roadTypeStr;
				TG_Analysisor_android.td_OnMission(roadTypeStr , 0 , string.Empty);
			}
			
			if(Whiteboard.currRoadTypeName != roadTypeStr)
			{
				TG_Analysisor_android.td_OnMission(roadTypeStr , 0 , string.Empty);
				TG_Analysisor_android.td_OnMission(Whiteboard.currRoadTypeName , 1, string.Empty);
				Whiteboard.currRoadTypeName = roadTypeStr;
			}
			
			//0-02数量记录
			if(returnVo.roadType.Equals("RT_0_2"))
			{
				// RT_0_2 segments advance the cycle counter used by logicAfterRemoveRoad, and a
				// non-null nextRID queues its linked road at the end.
				this.r_c_SetNum_roadRT_0_2(1);
				if(returnVo.nextRID != null)
				{
					this.addRoadById(returnVo.nextRID);
				}
			}
		}
		// Ids of every served type go into roadAppear_RT_0_1, so any id already served is redrawn
		// when it comes up as an RT_0_1 candidate.
		this.putRoad_appeared(returnVo.roadId);
	}
	
	//返回道路之后的逻辑处理
	void logicAfterRemoveRoad()
	{
		// Example with rt_2_To_rt_0_2 = 2 and rt_3_To_rt_0_2 = 10. RT_0_2 counts 2, 4, 6 and 8
		// each roll against rt_2_C_rt_0_2, and the first success inserts one RT_2. Count 10
		// inserts rt_3_Num RT_3 segments at the front and resets the counter and the RT_2 flag.
		if(this.num_roadRT_0_2 > 0)
		{
			Vo_ConstLoad vcl = Factory_ConstLoad.instance.getCL();
			//0-02出现2次后 10%概率0来之2，一局只出现一次
			if(this.num_roadRT_0_2 % vcl.rt_2_To_rt_0_2 == 0 && this.num_roadRT_0_2 % vcl.rt_3_To_rt_0_2 != 0)
			{
				
				if(!this.use_rt_2_To_rt_0_2)
				{
					float tempNum2 = RamdonFactory.instance().getRandom_f(1f);
					if(tempNum2 < vcl.rt_2_C_rt_0_2)
					{
						this.insertRoad("RT_2");
						this.set_use_rt_2_To_rt_0_2(true);
					}
				}
			}
			//0-02出现10后 3 循环 额外2，现改为1
			else if(this.num_roadRT_0_2 % vcl.rt_3_To_rt_0_2 == 0)
			{
				//end 0-02
				for (int i = 0; i < vcl.rt_3_Num; i++)
				{
					this.insertRoad("RT_3");
				}
				this.r_c_Reset_roadRT_0_2();
			}
		}
	}
	
	/*过滤地图----对物件的随机处理*/
	private Vo_RoadType filterRoad( Vo_RoadType vo)
	{
		// Starts from a DevTools.copy of the segment, then gives the copy a newly allocated grid
		// of per-cell object lists chosen by chooseRoadByProbability. Null cells stay null.
		Vo_RoadType vor = new Vo_RoadType();
		DevTools.copy(vo , vor);
		int _line = vo.roadModel.GetLength(0);
		int _row = vo.roadModel.GetLength(1);
		List<Vo_Road>[,] tempRoad = new List<Vo_Road>[_line, _row];
		for (int i = 0; i < _line; i++)
		{
			for (int j = 0; j < _row; j++)
			{
				if (vo.roadModel[i, j] != null)
				{
					List<Vo_Road> tempVoR = this.chooseRoadByProbability(vo.roadModel[i, j]);
					tempRoad[i, j] = tempVoR;
				}
			}
		}
		vor.roadModel = tempRoad;
		return vor;
	}
	
	/*根据概率选择一个道路在物件列表-----with 随机处理----------*/
	private List<Vo_Road> chooseRoadByProbability(List<Vo_Road> list)
	{
		// For a cell with several objects, DJ_ objects compete: with several, a weighted pick
		// keeps at most one; a single DJ is kept only if its own roll succeeds. Non-DJ objects
		// with a non-blank id are always kept as clones, and then each kept object's children are
		// rolled. A single-object cell keeps its object only if the roll succeeds, giving an empty
		// list otherwise.
		List<Vo_Road> rList = new List<Vo_Road>();
		Vo_Road vor = null;
		if (list.Count > 1) 
		{
			List<Vo_Road> DList = new List<Vo_Road>();
			//记录DJ
			foreach(Vo_Road v0 in list)
			{
				if(v0!=null && v0.objectId != null && v0.objectId.Trim().Length > 0 && v0.objectId.Contains("DJ_"))
				{
					DList.Add(v0);
				}
			}
			//有多个DJ
			if(DList.Count > 1)
			{
				vor = filterVoRoad(DList);
			}
			//只有一个DJ
			else if(DList.Count > 0)
			{
				vor = ramdonVoRoad(DList[0]);		
			}
			
			// A surviving DJ object goes in first, ahead of the non-DJ objects.
			if (vor!=null){rList.Add(vor);}
			
			//记录普截
			foreach(Vo_Road v1 in list)
			{
				if(v1 != null && v1.objectId != null && v1.objectId.Trim().Length > 0 && !v1.objectId.Contains("DJ_"))
				{
					rList.Add(v1.cloneVo());
				}
			}
			DList = null;

			this.ramdonVoRoadChildren( ref rList);
			
			return rList;
		}
		else if (list.Count == 1)
		{
			//random
			Vo_Road onlyRoad = list[0];
			if (onlyRoad != null && onlyRoad.objectId != null && onlyRoad.objectId.Trim().Length > 0) 
			{
				vor = ramdonVoRoad(onlyRoad);
				if (vor != null)
				{
					rList.Add(vor);

					this.ramdonVoRoadChildren( ref rList);
				}
				return rList;
			}
		}
		// An empty cell list, or a single null or blank-id entry, returns the input list itself
		// rather than a new one.
		return list;
	}
	
	/// <summary>
	/// Rolls each child in crList independently and replaces crList with the survivors, or with
	/// null when none survive.
	/// </summary>
	private void ramdonVoRoadChildren(ref List<Vo_Road> list)
	{	
		if (list!=null && list.Count>0)
		{
			foreach(Vo_Road tempVR in list)
			{
				if(tempVR.crList!=null && tempVR.crList.Count>0)
				{
					List<Vo_Road> tempRk = new List<Vo_Road>();
					foreach(Vo_Road tempVR_r in tempVR.crList)
					{	
						Vo_Road vorTemp = this.ramdonVoRoad(tempVR_r);
						if (vorTemp!=null){
							tempRk.Add( vorTemp);
						}
					}
					if(tempRk.Count > 0)
					{	
						tempVR.crList = tempRk;
					}
					else
					{
						tempVR.crList = null;
					}
				}
			}
		}
	}
	
	/*根据VoRoad的概率随机进行物体显示*/
	private Vo_Road ramdonVoRoad(Vo_Road vor)
	{
		// A probability of exactly 1 skips the roll; otherwise the object is kept when the roll is
		// at most its probability.
		if(vor.probability == 1f)
		{
			return vor.cloneVo();
		}
		
		float tempRamndom = RamdonFactory.instance().getRandom_f(1f);
		Logcat.Log("over the car:" + tempRamndom + "===========" + vor.probability);
		if(tempRamndom <= vor.probability)
		{
			return vor.cloneVo();
		}
		return null;
	}
	
	/*根据Road的概率筛选Road*/
	private Vo_Road filterVoRoad(List<Vo_Road> list)
	{
		Vo_Road vor = null;
		int index = this.calculatingOdds(list);
		// An index equal to list.Count is the "nothing" slot that calculatingOdds adds, which
		// yields null.
		if(index < list.Count)
		{
			vor = list[index].cloneVo();
		}
		else
		{
			vor = null;
		}
		return vor;
	}
	
	/*获取出现的概率*/
	private int calculatingOdds(List<Vo_Road> DList)
	{
		// Weights are probability times 100, truncated to int, and a remainder slot is added when
		// their sum is under 100. For example, DJs with 0.3 and 0.5 give [30, 50, 20], where index
		// 2 means no DJ. When the sum is 100 or more, no empty slot is added.
		List<int> mlist = new List<int>();
		
		int total = 0;
		foreach(Vo_Road vr in DList)
		{
			int i = (int)(vr.probability*100);
			total += i;
			mlist.Add(i);
		}
		if(total < 100)
		{
			mlist.Add(100 - total);
		}
		
		int retIndex = DevTools.getObjByOdds(mlist);
		mlist = null;
		return retIndex;
	}
	
	
	
	
	
	/*获取测试道路-----------------------------------------------*/
	private List<Vo_RoadType> getF_RoadListTest()
	{
		return Factory_Road.instance.getRoadsTest();
	}
	
	/*获取道路*/
	private List<Vo_RoadType> getF_RoadList(string stage)
	{
		return Factory_Road.instance.getRoads(stage);
	}
	
	private List<Vo_RoadType> getF_RoadList_RT(string roadType)
	{
		return Factory_Road.instance.getRoad0ByRT(roadType);
	}
	
	private Vo_RoadType getF_RoadByRID(string roadId)
	{
		return Factory_Road.instance.getRoadByRID(roadId);
	}
	
	private Vo_RoadType getF_RoadRandom_RT(string roadType)
	{
		List<Vo_RoadType> listVR = Factory_Road.instance.getRoad0ByRT(roadType);
		if (listVR!= null && listVR.Count>0)
		{
			int pos = RamdonFactory.instance().getRandomGUID(0,listVR.Count);
			return listVR[pos];
		}
		return null;
	}
	
	 private Vo_RoadType getF_RoadRandom_RT_SP(string roadType, float speed)
	{
		// Fallback chain: the scene variant (ST_2 once useSTCity holds, ST_1 before) for this type
		// and speed, then this type and speed in any scene, then any road of this type. The result
		// is null when all three are empty.
		List<Vo_RoadType> listVR = null;
		if(this.useSTCity())
		{
			listVR = Factory_Road.instance.getRoad0ByRT_SP_ST(roadType, speed, "ST_2");
		}
		else
		{
			listVR = Factory_Road.instance.getRoad0ByRT_SP_ST(roadType, speed, "ST_1");
		}
		if (listVR!= null && listVR.Count>0)
		{
			int pos = RamdonFactory.instance().getRandomGUID(0,listVR.Count);
			return listVR[pos];
		}
		
		listVR = Factory_Road.instance.getRoad0ByRT_SP(roadType, speed);
		if (listVR!= null && listVR.Count>0)
		{
			int pos = RamdonFactory.instance().getRandomGUID(0,listVR.Count);
			return listVR[pos];
		}

		return this.getF_RoadRandom_RT(roadType);
	}
	
	 private List<Vo_RoadType> getF_RoadRandoms_RT_SP(string roadType, float speed)
	{
		// Same fallback chain as getF_RoadRandom_RT_SP but returns the whole list; addHtRT_0_2
		// uses it to refill RT_0_2 pools.
		List<Vo_RoadType> listVR = null;
		if(this.useSTCity())
		{
			listVR =Factory_Road.instance.getRoad0ByRT_SP_ST(roadType, speed, "ST_2");
		}
		else
		{
			listVR = Factory_Road.instance.getRoad0ByRT_SP_ST(roadType, speed, "ST_1");
		}
		
		if (listVR== null || listVR.Count<1)
		{	
			listVR = Factory_Road.instance.getRoad0ByRT_SP(roadType, speed);
		}
		
		if (listVR== null || listVR.Count<1)
		{
			listVR = this.getF_RoadList_RT(roadType);
		}
		
		return listVR;
	}
	
	private bool useSTCity()
	{
		// Switches to the ST_2 scene only once the served-road total is strictly greater than
		// changeSceneRoadNum.
		if(this.num_totalRoad > Factory_ConstLoad.instance.getCL().changeSceneRoadNum)
		{
			return true;
		}
		
		return false;
	}

	public void r_c_resetData()
	{
		// Leaves roadList and maxCount as they are; only counters, flags and appearance tables are
		// reset.
		rt_0_1_over = false;
		this.r_c_resetDJ_Use();
		this.num_totalRoad = 0;
		this.r_c_Reset_roadRT_0_2();
		this.num_roadRT_2 = 0;
		this.num_roadRT_3 = 0;

		this.roadAppear_RT_0_1 = new Hashtable();
		this.roadAppear_RT_0_2_SP18_ST1 = new Hashtable();
		this.roadAppear_RT_0_2_SP20_ST1 = new Hashtable();
		this.roadAppear_RT_0_2_SP25_ST2 = new Hashtable();
		this.roadAppear_RT_0_2_SP32_ST2 = new Hashtable();
	}
	
	public bool road_appeared(string rId)
	{
		return this.roadAppear_RT_0_1.ContainsKey(rId);
	}
	
	
	public void putRoad_appeared(string rId)
	{
		if (rId!=null && rId.Length>0)
		{
			// Stores a boxed appearance count per id; a repeat is re-added with count + 1, so an
			// id served twice holds 2. Null or empty ids are not recorded.
			if (!(this.roadAppear_RT_0_1.ContainsKey(rId)))
			{
				this.roadAppear_RT_0_1.Add(rId, 1);
			}
			else
			{
				int count = (int)this.roadAppear_RT_0_1[rId]+1;
				this.roadAppear_RT_0_1.Remove(rId);
				this.roadAppear_RT_0_1.Add(rId, count);
			}
		}
		
	}
	
	
	//DJ计数 start
	public void r_c_resetDJ_Use()
	{
	 	this.dj_1_use = false;
		this.dj_2_use = false;
		this.dj_3_use = false;
		this.dj_4_use = false;
		this.dj_5_use = false;
	}
	
	/// <summary>
	/// Each DJ setter returns the value it stored.
	/// </summary>
	public bool r_c_setDJ_1Use(bool b)
	{
	 	this.dj_1_use = b;
		return this.dj_1_use;
	}
	
	public bool r_c_setDJ_2Use(bool b)
	{
	 	this.dj_2_use = b;
		return this.dj_2_use;
	}
	
	public bool r_c_setDJ_3Use(bool b)
	{
	 	this.dj_3_use = b;
		return this.dj_3_use;
	}
	
	public bool r_c_setDJ_4Use(bool b)
	{
	 	this.dj_4_use = b;
		return this.dj_4_use;
	}
	
	public bool r_c_setDJ_5Use(bool b)
	{
	 	this.dj_5_use = b;
		return this.dj_5_use;
	}
	//DJ计数 end
	
	private bool set_use_rt_2_To_rt_0_2(bool b)
	{
		this.use_rt_2_To_rt_0_2 = b;
		return b;
	}
	
	//0-01使用完毕计数开关
	private bool r_c_setRT_0_1_over(bool b)
	{
		this.rt_0_1_over = b;
		return this.rt_0_1_over;
	}
	
	//系列地图总计数
	private int r_c_SetNum_totalRoad(int cNum)
	{
		// A delta that would drop the total below zero sets it to 0; for example, 2 + (-5) gives
		// 0.
		if(this.num_totalRoad+cNum >= 0)
		{
			this.num_totalRoad += cNum;
		}
		else
		{
			this.num_totalRoad = 0;
		}
		
		return num_totalRoad;
	}
	
	public int r_c_get_num_totalRoad()
	{
		return this.num_totalRoad;
	}
	
	//0-02地图计数
	private int r_c_SetNum_roadRT_0_2(int cNum)
	{
		if(this.num_roadRT_0_2 + cNum >= 0)
		{
			this.num_roadRT_0_2 += cNum;
		}
		else
		{
			this.num_roadRT_0_2 = 0;
		}
		
		return this.num_roadRT_0_2;
	}
	private int r_c_Reset_roadRT_0_2()
	{
		// Also re-enables the one-time RT_2 insertion for the next cycle.
		this.num_roadRT_0_2 = 0;
		this.use_rt_2_To_rt_0_2 = false;
		
		return this.num_roadRT_0_2;
	}
	
	//0-02地图计数结束
	//0-02地图计数
	private int r_c_SetNum_roadRT_2(int cNum)
	{
		if(this.num_roadRT_2 + cNum >= 0)
		{
			this.num_roadRT_2 += cNum;
		}
		else
		{
			this.num_roadRT_2 = 0;
		}
		
		return this.num_roadRT_2;
	}
	//0-02地图计数结束
	
	//在0-02出现到规定次数后 内插入RT_3 计数
	private int r_c_SetNum_roadRT_3(int cNum)
	{
		if(this.num_roadRT_3 + cNum >= 0)
		{
			this.num_roadRT_3 += cNum;
		}
		else
		{
			this.num_roadRT_3 = 0;
		}
		
		return this.num_roadRT_3;
	}
	//在0-02出现到规定次数后 内插入RT_3 计数end-------------------------------------------------------
	
	private Hashtable chooseHtRT_0_2(float speed)
	{
		// Exact float comparison: 18 maps to the SP18_ST1 table, 20 to SP20_ST1, 22 to SP25_ST2
		// and 25 to SP32_ST2. Any other speed returns null.
		if (speed == 18)
		{
			return this.roadAppear_RT_0_2_SP18_ST1;
		}
		
		if (speed == 20)
		{
			return this.roadAppear_RT_0_2_SP20_ST1;
		}
		
		if (speed == 22)
		{
			return this.roadAppear_RT_0_2_SP25_ST2;
		}
		
		if (speed == 25)
		{
			return this.roadAppear_RT_0_2_SP32_ST2;
		}
		
		return null;
	}
	
	private void addHtRT_0_2(float speed)
	{
		// Pool entries are keyed and valued by roadId, and ids already in the pool are skipped.
		List<Vo_RoadType> tempLVR = this.getF_RoadRandoms_RT_SP("RT_0_2", speed);
		if(tempLVR != null)
		{
			foreach(Vo_RoadType vr in tempLVR)
			{
				if(this.chooseHtRT_0_2(speed) != null&&(!this.chooseHtRT_0_2(speed).ContainsKey(vr.roadId)))
				{
					this.chooseHtRT_0_2(speed).Add(vr.roadId, vr.roadId);
				}
			}
		}
	}
	
	private void removeHtRT_0_2(string roadId, float speed)
	{
		// Does nothing when the speed has no pool or the id is null or empty.
		if(this.chooseHtRT_0_2(speed) != null&& (roadId != null && roadId.Length>0))
		{
			if(this.chooseHtRT_0_2(speed).ContainsKey(roadId))
			{
				this.chooseHtRT_0_2(speed).Remove(roadId);
			}
		}
	}
	
}
