/*
 * Builds a catalogue of road layouts from CSV tables in an asset bundle and answers lookups on it.
 * creatInstance1_21 must run first: it creates the single instance and fills the per-object face
 * table. Each creatInstance_N then calls Init_N, which reads one table and passes its lines to
 * resolveCSV, or to resolveCSVTest for the last table. The parser groups rows into blocks that end
 * at a row whose last cell holds attributes. It turns each block into a grid of Vo_Road lists,
 * folds covered items into obstacles, sums the faces and files the block in roads_ht under several
 * keys; the public getters only read those tables.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;


public class Factory_Road
{
	private static Factory_Road s_Instance;

	/// <summary>
	/// Face count per object id. face_initFace fills it once and face_cFace reads it; an object
	/// missing from it adds nothing to a road's total.
	/// </summary>
	private Hashtable face_Table = new Hashtable ();//obj面数
	/// <summary>
	/// One table holds every road index: keys per stage, per roadType, per roadType_speed and per
	/// roadType_speed_sceneType, each mapping to a List&lt;Vo_RoadType&gt;. Because they share the
	/// table, a stage string equal to another key ends up in the same list.
	/// </summary>
	private Hashtable roads_ht = new Hashtable ();
	/// <summary>
	/// Maps a road id to its Vo_RoadType. Hashtable.Add throws on a repeated id, so road ids must
	/// be unique across every table loaded into the instance.
	/// </summary>
	private Hashtable ht_Key_RoadId = new Hashtable ();
	/// <summary>
	/// Holds blocks from resolveCSVTest only; they are never put in roads_ht or ht_Key_RoadId.
	/// </summary>
	private List<Vo_RoadType> roads_Test = new List<Vo_RoadType>();
	private Factory_Road ()//不能被实例化
	{
		
	}

	/// <summary>
	/// 想服务端数据处理
	/// </summary>
	/// <param name="readlist">Readlist.</param>
	private void resolveCSV (string[] readlist)
	{
		// Rows gathered since the last block ended; a block is every row up to and including the
		// one whose last cell holds the attribute string.
		List<string[]> list = new List<string[]>();

		foreach (string str in readlist)
		{
			// Lines that are null, empty or lack the R.comma separator are skipped and do not join
			// the current block.
			if (str != null && str.Contains (R.comma) && str.Length > 0) {

				string[] sArr = Regex.Split (str, R.comma);

				if(sArr.Length < 101)
				{
					Logcat.Log(sArr.Length+"=======");
				}
				// Cells of one character or less stay null, so getRoadArr leaves those grid slots
				// empty.
				string[] vstr = new string[sArr.Length];
				for (int i = 0; i < sArr.Length; i++) {
					if (sArr[i] != null && sArr[i].Length > 1) {
						vstr [i] = sArr [i];
					}
				}
				list.Add (vstr);

				string itemStr = vstr [vstr.Length - 1];//获取属性数组 
				// Only a last cell containing R.colon closes the block; its first colon piece,
				// trimmed, is the stage key.
				if (itemStr != null && itemStr.Contains (R.colon)) {
					//取 StageId 
					string[] itemlist = Regex.Split (itemStr, R.colon);
					string stage = itemlist [0].Trim ();

					//处理路面
					int strArrLenght = list [list.Count - 1].Length - 1;
					// The column count is the closing row minus its attribute cell. Every row in
					// the block needs at least that many cells, or getRoadArr indexes past the end
					// of a row.
					List<Vo_Road>[,] roadArr = getRoadArr (list, strArrLenght);
					// Must run before face_cFace, so that items folded into an obstacle are
					// counted through its crList rather than in the grid.
					roadArr = configurationParentId (roadArr);

					//循环添加属性
					Vo_RoadType vort = new Vo_RoadType ();
					vort.roadModel = roadArr;
					vort.roadeStage = stage;

					// Tokens are matched with Contains in this order, so the first test that fits
					// wins; the stage piece at index 0 is tested too. A token holding NEXT_ skips
					// the roadId test and keeps the text from its sixth character, e.g. NEXT_RID_7
					// becomes RID_7.
					for (int i = 0; i < itemlist.Length; i++)
					{
						string str1 = itemlist [i];
						if (str1 != null && str1.Length > 0) {
							if (str1.Contains ("ST_")) {//sceneType
								vort.sceneType = str1;
							} else if (str1.Contains ("RT_")) {//roadType
								vort.roadType = str1;
							} else if (str1.Contains ("RID_") && ! str1.Contains("NEXT_")) {//roadId
								vort.roadId = str1;
							} else if (str1.Contains ("NEXT_")) {
								vort.nextRID = str1.Substring (5);
							} else if (str1.Contains("GN_")){//分组编号
								vort.groupNo = str1;
							} else if(str1.Contains("SP_")){//速度
								// Speed is the second piece of the token split on R.underline;
								// float.Parse throws if that piece is not a number.
								vort.speed = float.Parse(Regex.Split(str1, R.underline)[1]);
							}
						}

						// Registration waits for the last token so that all attributes are set.
						// RT_0_2 roads enter the type indexes only when they have a group number,
						// other road types always do, and a road with no roadType never does. The
						// roadId index does not depend on this.
						if (i == itemlist.Length - 1)
						{
							if(vort.groupNo != null && vort.roadType != null && vort.roadType.Equals("RT_0_2"))
							{
								roadListAdd(vort);
							}
							else if(vort.roadType != null && !vort.roadType.Equals("RT_0_2"))
							{
								roadListAdd(vort);
							}
							if(vort.roadId != null)
							{
								// A repeated roadId throws here, which aborts the rest of the
								// table.
								ht_Key_RoadId.Add(vort.roadId, vort);
							}
						}
					}

					face_cFace(ref vort);//计算总量

					// Every block, registered by type or not, goes into its stage list. The same
					// Vo_RoadType object sits in each index it was filed in, so a change made
					// through one lookup shows in all of them.
					chooseRoadsAdd(vort.roadeStage).Add(vort);

					vort = null;

					list = new List<string[]>();
				}
			}
			
		}
	}

	/// <summary>
	/// Parses blocks the same way as resolveCSV, but without the short-row log, the type indexes or
	/// the roadId table; each block goes only to roads_Test.
	/// </summary>
	private void resolveCSVTest (string[] readlist)
	{
		List<string[]> list = new List<string[]>();

		foreach (string str in readlist)
		{
			if (str != null && str.Contains (R.comma) && str.Length > 0) {
				string[] sArr = Regex.Split (str, R.comma);

				string[] vstr = new string[sArr.Length];
				for (int i = 0; i < sArr.Length; i++) {
					if (sArr[i] != null && sArr[i].Length > 1) {
						vstr [i] = sArr [i];
					}
				}
				list.Add (vstr);

				string itemStr = vstr [vstr.Length - 1];//获取属性数组 
				if (itemStr != null && itemStr.Contains (R.colon)) {
					//取 StageId 
					string[] itemlist = Regex.Split (itemStr, R.colon);
					string stage = itemlist [0].Trim ();

					//处理路面
					int strArrLenght = list [list.Count - 1].Length - 1;
					List<Vo_Road>[,] roadArr = getRoadArr (list, strArrLenght);
					roadArr = configurationParentId (roadArr);

					//循环添加属性
					Vo_RoadType vort = new Vo_RoadType ();
					vort.roadModel = roadArr;
					vort.roadeStage = stage;

					for (int i = 0; i < itemlist.Length; i++)
					{
						string str1 = itemlist [i];
						if (str1 != null && str1.Length > 0) {
							if (str1.Contains ("ST_")) {
								vort.sceneType = str1;
							} else if (str1.Contains ("RT_")) {
								vort.roadType = str1;
							} else if (str1.Contains ("RID_") && ! str1.Contains("NEXT_")) {
								vort.roadId = str1;
							} else if (str1.Contains ("NEXT_")) {
								vort.nextRID = str1.Substring (5);
							} else if (str1.Contains("GN_")){//分组编号
								vort.groupNo = str1;
							} else if(str1.Contains("SP_")){
								vort.speed = float.Parse(Regex.Split(str1, R.underline)[1]);
							}
						}
					}

					face_cFace(ref vort);//计算总量

					roads_Test.Add(vort);

					vort= null;

					list = new List<string[]>();
				}
			}
			
		}
	}

	/// <summary>
	/// Files one road under its roadType, roadType_speed and roadType_speed_sceneType keys,
	/// creating each list on first use. Speed is rounded in the key, so 19.6 and 20.4 share the
	/// list for speed 20.
	/// </summary>
	private void roadListAdd (Vo_RoadType vort)
	{
		chooseRoad0Type_Add (vort.roadType).Add (vort);
		chooseRoad0Type_SP_Add (vort.roadType, vort.speed).Add (vort);
		chooseRoad0Type_SP_ST_Add (vort.roadType, vort.speed, vort.sceneType).Add (vort);
	}

	/// <summary>
	/// Configurations the parrent identifier. 数据后处理 会造成性能消耗
	/// </summary>
	/// <param name="list">List.</param>
	private List<Vo_Road>[,] configurationParentId(List<Vo_Road>[,] list)
	{
		// Walks every cell row by row, left to right. An item whose id contains YD_, LZ_ or JZ_ is
		// treated as an obstacle spanning obstacle Z times its count columns of the same row, and
		// the items under that span move into its crList. The grid is changed in place and then
		// returned.
		for (int i = list.GetLowerBound (0); i <= list.GetUpperBound (0); i++) {

			for (int j = list.GetLowerBound (1); j <= list.GetUpperBound (1); j++) {
				if (list [i, j] != null) 
				{
					for (int k = 0; k < list [i, j].Count; k++)
					{
						Vo_Road vo = list [i, j][k];
						if (vo != null && vo.objectId != null && vo.objectId.Trim ().Length > 0) 
						{//被赋值 首先判断存储物品是不是陷阱类
							if (vo.objectId.Contains("YD_") || vo.objectId.Contains("LZ_")|| vo.objectId.Contains("JZ_"))
							{
								List<Vo_Road> crList = new List<Vo_Road>();
								Vo_Obstacle obstacleVo = Factory_Obstacle.instance.getObstacle(vo.objectId);//单个陷阱的总宽度
								// Example: Z of 2 and count 2 give a span of 4, so an obstacle at
								// column 3 covers columns 3 to 6. A span below 1 covers nothing,
								// and a span of 1.5 still covers only column j.
								float zWidth = obstacleVo.Z*vo.count;

								// The obstacle's own column is included, so other items in its
								// cell are folded in too; columns past the end of the row are
								// skipped by the bound check.
								for( int j1 = j; j1<= j+zWidth-1; j1++)
								{
									if(j1 <= list.GetUpperBound (1) && list [i, j1] != null)
									{
										for(int j2 =0; j2< list [i, j1].Count; j2++)
										{//抛出重复数据 遍历重置列表
											Vo_Road objVo = list [i, j1][j2];
											// Items flagged alone, items with empty ids and items
											// whose id equals the obstacle's own id stay in place.
											if(objVo !=null && 
											   objVo.objectId!= null && objVo.objectId.Trim ().Length > 0
											   && !objVo.alone && !objVo.objectId.Trim().Equals(obstacleVo.id))
											{
												Vo_Road cloneVo = objVo.cloneVo();
												// offset is the column distance from the obstacle,
												// e.g. an item at column 5 under an obstacle at
												// column 3 gets 2; the item also takes the
												// obstacle's speed.
												cloneVo.offset = j1-j;
												cloneVo.speed = vo.speed;
												//高度坐标

												if(vo.objectId.Equals("JZ_4") || vo.objectId.Equals("JZ_7"))
												{
													cloneVo.offsetY = obstacleVo.Y*-1;
												}

												crList.Add(cloneVo);
												cloneVo = null;
												// The original slot is overwritten with a new
												// Vo_Road, so the folded item no longer sits in the
												// grid and is reached only through crList.
												list[i,j1][j2]  = new Vo_Road();
											}
										}
									}
								}
								// crList is assigned only when something was folded, so obstacles
								// that cover nothing keep whatever crList they had.
								if(crList.Count > 0)
								{
									vo.crList = crList;
								}
							}
						}
					}
				}
			}
			
		}
		return list;
	}

	/// <summary>
	/// 配置重复路面数据
	/// </summary>
	/// <returns>The arr.</returns>
	/// <param name="list">List.</param>
	/// <param name="strArrLenght">String arr lenght.</param>
	private List<Vo_Road>[,] getRoadArr(List<string[]> list, int strArrLenght)
	{
		// The grid is the block's rows by the closing row's columns minus its attribute cell. A
		// null CSV cell leaves its slot null; every other cell gets a list of one or more Vo_Road.
		List<Vo_Road>[,] roadArr = new List<Vo_Road> [list.Count, strArrLenght];
		for (int i = 0; i < list.Count; i++) {
			for (int j = 0; j < strArrLenght; j++) {
				if (list [i] [j] != null) {
					string vStr = list [i] [j].Trim ();
					
					List<Vo_Road> roList = new List<Vo_Road>();
					// A cell holding R.semicolon stacks several objects in one slot, each trimmed
					// and parsed separately.
					if (vStr.Contains (R.semicolon)) {
						string[] vArr = Regex.Split (vStr, R.semicolon);
						foreach (string v in vArr) {
							roList.Add (resolveARoad(v.Trim ()));
						}
					}else {
						roList.Add(resolveARoad(vStr)); 
					}
					roadArr [i, j] = roList;
				}
			}
		}

		return roadArr;
	}

	/// <summary>
	/// Resolves the A road.
	/// </summary>
	/// <returns>The A road.</returns>
	/// <param name="str">String.</param>
	private Vo_Road resolveARoad(string str)
	{
		// The piece before the first R.colon is objectId and each later piece is a parameter.
		// Without R.colon the whole token is the id and every other field keeps its default.
		Vo_Road vo = new Vo_Road ();
		if (str.Contains (R.colon)) {
			string[] slist = Regex.Split (str, R.colon);//获取物体编号
			vo.objectId = slist[0];
			if(slist.Length > 1)
			{
				// Each parameter is classified by the first marker it contains, in this order. Its
				// value is the piece minus its last character, so the marker must be a single
				// trailing character; int.Parse and float.Parse throw on anything else.
				for(int i =1; i<slist.Length ; i++)
				{
					if(slist[i].Contains(R.C))
					{
						vo.count = int.Parse(slist[i].Substring(0, slist[i].Length -1));//物体数量
					}else if(slist[i].Contains(R.S))
					{
						vo.speed = float.Parse(slist[i].Substring(0, slist[i].Length -1));//物体速度
					}else if(slist[i].Contains(R.T))
					{
						// The trigger is stored negated: 3 followed by R.T gives -3.
						vo.trigger = -1 * int.Parse(slist[i].Substring(0, slist[i].Length -1));//物体触发 客户端P变量计数器
					}else if(slist[i].Contains(R.percent))
					{
						// Probability is kept as a fraction: 50 followed by R.percent gives 0.5.
						vo.probability = float.Parse(slist[i].Substring(0, slist[i].Length -1))/100;//物体触发几率
					}else if(slist[i].Contains(R.A) && !slist[i].Contains(R.AL))//是否可跳跃
					{
						// The R.A marker flags the object as vaultable and also sets its count
						// from the number before the marker.
						vo.vaulted = true;
						vo.count = int.Parse(slist[i].Substring(0, slist[i].Length -1));//物体数量
					}else if(slist[i].Contains(R.pound))
					{
						vo.offsetY = float.Parse(slist[i].Substring(0, slist[i].Length -1));//物体高度偏移
					}else if(slist[i].Contains(R.AL))//是否独立
					{
						vo.alone =true;
					}else if(slist[i].Contains(R.brackets1) && slist[i].Contains(R.brackets2))//可奔跑位置
					{
						// The first and last characters are dropped. The rest is one integer or
						// several joined by R.underline, each added to arrAPos in order.
						string linStr = slist[i];
						linStr = linStr.Substring(1);
						linStr = linStr.Substring(0, linStr.Length - 1);
						vo.arrAPos = new List<int>();
						if(linStr.Contains(R.underline))
						{
							string[] linArr = Regex.Split(linStr, R.underline);
							foreach(string l in linArr)
							{
								vo.arrAPos.Add(int.Parse(l));
							}
						}else
						{
							vo.arrAPos.Add(int.Parse(linStr));
						}
					}else if(slist[i] != null && slist[i].Length > 0)//无参数默认为个数
					{
						// A piece with no marker is read as a plain count.
						vo.count = int.Parse(slist[i]);
					}

				}
			}

		} else {
			vo.objectId = str;
		}
		return vo;
	}

	/// <summary>
	/// Hashtable.Add throws on a key that is already present, so this runs only once per instance;
	/// creatInstance1_21 builds a new instance before calling it.
	/// </summary>
	private void face_initFace()
	{
		//初始化 路面面数
		face_Table.Add("JZ_1", 12 );
		face_Table.Add("JZ_2", 42 );
		face_Table.Add("JZ_3", 42 );
		face_Table.Add("JZ_4", 504 );
		face_Table.Add("JZ_5", 38 );
		face_Table.Add("JZ_6", 44 );
		face_Table.Add("JZ_7", 96 );
		face_Table.Add("LZ_1", 71 );
		face_Table.Add("LZ_2", 360 );
		face_Table.Add("LZ_3", 600 );
		face_Table.Add("LZ_4", 10 );
		face_Table.Add("LZ_5", 48 );
		face_Table.Add("LZ_6", 108 );
		face_Table.Add("LZ_7", 46 );
		face_Table.Add("LZ_8", 162 );
		face_Table.Add("LZ_9", 53 );
		face_Table.Add("LZ_10", 54 );
		face_Table.Add("LZ_11", 74 );
		face_Table.Add("LZ_12",166 );
		face_Table.Add("YD_1", 726 );
		face_Table.Add("YD_3", 644 );
		face_Table.Add("YD_4", 568 );
		face_Table.Add("YD_5", 360 );
		face_Table.Add("YD_6", 268 );
		face_Table.Add("YD_7", 178 );
		face_Table.Add("YD_8", 246 );
		face_Table.Add("YD_9", 358 );
		face_Table.Add("YD_10", 154 );
		face_Table.Add("YD_11", 388 );
		face_Table.Add("YD_12", 388 );
		face_Table.Add("YD_13", 388 );
		face_Table.Add("YD_14", 154 );
		face_Table.Add("YD_15", 154 );
		face_Table.Add("YD_16", 316 );
		face_Table.Add("YD_18", 388 );
		face_Table.Add("YD_19", 388 );
		face_Table.Add("YD_20", 154 );
		face_Table.Add("YD_21", 154 );
		face_Table.Add("YD_22", 294 );
		face_Table.Add("YD_23", 388 );
		face_Table.Add("YD_24", 294 );
		face_Table.Add("YD_25", 294 );
		face_Table.Add("YD_26", 608 );
		face_Table.Add("YD_27",942 );
		face_Table.Add("YD_28", 608 );
		face_Table.Add("DJ_2", 76 );
		face_Table.Add("DJ_3", 256 );
		face_Table.Add("DJ_5", 98 );
		face_Table.Add("DJ_7", 106 );
		face_Table.Add("DJ_12", 60 );
		face_Table.Add("DJ_13", 46 );
		face_Table.Add("DJ_15", 204 );
		face_Table.Add("DJ_23",62 );
		face_Table.Add("DJ_26", 30);
	}

	/// <summary>
	/// 路面面数计算
	/// </summary>
	/// <param name="vort">Vort.</param>
	private void face_cFace(ref Vo_RoadType vort)
	{
		// The total is the sum over every grid item and its crList items of the face_Table value
		// times count; e.g. one JZ_1 with count 3 adds 12 × 3 = 36. Ids missing from the table add
		// nothing, and a road with no grid gets 0.
		int cFaceNumber = 0;
		if (vort != null && vort.roadModel != null) 
		{
			int maxLength = vort.roadModel.GetLength(0);
			int maxWidth = vort.roadModel.GetLength(1);
			for (int w = 0; w < maxWidth; w++)
			{
				for (int l = 0; l < maxLength; l++) 
				{
					if (vort.roadModel[l, w] != null)
					{
						List<Vo_Road> vList = vort.roadModel[l, w];
						foreach(Vo_Road vo in vList)
						{
							if (vo != null && vo.objectId != null && vo.objectId.Length > 0)
							{
								if (face_Table.ContainsKey(vo.objectId))
								{
									int tris = (int)face_Table[vo.objectId];

									// Counts below 1 are raised to 1 and written back to the item,
									// so later readers of count see the clamped value.
									if (vo.count < 1){
										vo.count = 1;
									}
									cFaceNumber += tris*vo.count;//总面数
								}
								if(vo.crList != null && vo.crList.Count > 0)
								{
									foreach(Vo_Road crVo in vo.crList)
									{
										if (face_Table.ContainsKey(crVo.objectId))
										{
											int tris = (int)face_Table[crVo.objectId];
											
											if (crVo.count < 1){
												crVo.count = 1;
											}
											cFaceNumber += tris*crVo.count;//总面数
										}
									}
								}
							}
						}
					}
				}
			}
		}
		vort.tris = cFaceNumber;
	}

	/// <summary>
	/// 路面返回
	/// </summary>
	public List<Vo_RoadType> getRoadsTest ()
	{
		return roads_Test;
	}

	/// <summary>
	/// 通过场景ID过滤
	/// </summary>
	/// <returns>The roads0.s t_ item.</returns>
	public List<Vo_RoadType> getRoads (string stage)
	{
		// Returns the live list from roads_ht, so changes callers make to it show in later calls.
		return chooseRoads (stage);
	}

	/// <summary>
	/// 通过路类型过滤
	/// </summary>
	/// <returns>The roads0_ r t_item.</returns>
	public List<Vo_RoadType> getRoad0ByRT(string roadType)
	{
		// Null when no road of that type was registered.
		return chooseRoad0Type (roadType);
	}

	/// <summary>
	/// 通过路类型路速度列表(普通路面)
	/// </summary>
	/// <returns>The road0_ rt_ sp_list.</returns>
	/// <param name="roadType">Road type.</param>
	/// <param name="speed">Speed.</param>
	public List<Vo_RoadType> getRoad0ByRT_SP(string roadType, float speed)
	{
		// Speed is rounded the same way as when adding, so any speed that rounds to the same
		// integer finds the same list; null if there is none.
		return chooseRoad0Type_SP (roadType,speed);
	}

	/// <summary>
	/// 通过路类型路速度场景类型过滤路面（加速路面)
	/// </summary>
	/// <returns>The road0_ rt_ sp_ st_.</returns>
	public List<Vo_RoadType> getRoad0ByRT_SP_ST(string roadType, float speed,string sceneType)
	{
		// Uses the same rounding as getRoad0ByRT_SP and returns null when no road matches all
		// three values.
		return chooseRoad0Type_SP_ST (roadType,speed,sceneType);
	}

	/// <summary>
	/// 通过路面编号获取路面详情
	/// </summary>
	/// <returns>The road by R I d.</returns>
	/// <param name="roadId">Road identifier.</param>
	public Vo_RoadType getRoadByRID( string roadId)
	{
		// An unknown id returns null.
		if (ht_Key_RoadId.ContainsKey (roadId)) {
			return (Vo_RoadType)ht_Key_RoadId[roadId];
		}
		return null;
	}


	/// <summary>
	/// 路面按阶段制作添加
	/// </summary>
	/// <param name="stage">Stage.</param>
	private List<Vo_RoadType> chooseRoadsAdd(string stage)
	{
		if (! roads_ht.ContainsKey (stage)) {
			List<Vo_RoadType> vo = new List<Vo_RoadType>();
			roads_ht.Add(stage, vo);
		}
		return roads_ht [stage] as List<Vo_RoadType>;
	}

	/// <summary>
	/// Choose the roads.
	/// </summary>
	/// <returns>The roads.</returns>
	/// <param name="stage">Stage.</param>
	private List<Vo_RoadType> chooseRoads(string stage)
	{
		if (roads_ht.ContainsKey (stage)) {
			return roads_ht [stage] as List<Vo_RoadType>;
		}
		
		// An unknown stage falls back to the list under key "0", or null if that key was never
		// added.
		return roads_ht ["0"] as List<Vo_RoadType>;
	}

	/// <summary>
	/// 按路类型制作
	/// </summary>
	/// <returns>The road0_ type_ add.</returns>
	/// <param name="roadType">Road type.</param>
	private List<Vo_RoadType> chooseRoad0Type_Add(string roadType)
	{
		if (! roads_ht.ContainsKey (roadType)) {
			List<Vo_RoadType> vo = new List<Vo_RoadType>();
			roads_ht.Add(roadType, vo);
		}
		return roads_ht [roadType] as List<Vo_RoadType>;
	}

	/// <summary>
	/// Chooses the roa d0_ type.
	/// </summary>
	/// <returns>The roa d0_ type.</returns>
	/// <param name="roadType">Road type.</param>
	private List<Vo_RoadType> chooseRoad0Type(string roadType)
	{
		if (roads_ht.ContainsKey (roadType)) {
			return roads_ht [roadType] as List<Vo_RoadType>;
		}
		return null;
	}

	/// <summary>
	/// 路类型路速度  制作添加
	/// </summary>
	/// <returns>The road0_ type_ s p_ add.</returns>
	/// <param name="roadType">Road type.</param>
	/// <param name="speed">Speed.</param>
	private List<Vo_RoadType> chooseRoad0Type_SP_Add(string roadType, float speed)
	{
		// Example: roadType RT_0_2 with speed 20.4 gives the key RT_0_2_20. Mathf.RoundToInt sends
		// halves to the even integer, so 18.5 gives 18.
		string key = string.Format ("{0}_{1}",roadType, Mathf.RoundToInt(speed).ToString () );
		if (! roads_ht.ContainsKey (key)) {
			List<Vo_RoadType> vo = new List<Vo_RoadType>();
			roads_ht.Add(key, vo);
		}
		return roads_ht [key] as List<Vo_RoadType>;
	}

	/// <summary>
	/// 路类型路速度
	/// </summary>
	/// <returns>The road0_ type_ s p.</returns>
	/// <param name="roadType">Road type.</param>
	/// <param name="speed">Speed.</param>
	private List<Vo_RoadType> chooseRoad0Type_SP(string roadType, float speed)
	{
		string key = string.Format ("{0}_{1}", roadType, Mathf.RoundToInt (speed).ToString ());
		if (roads_ht.ContainsKey (key)) {
			return roads_ht [key] as List<Vo_RoadType>;
		}
		
		return null;
	}
	/// <summary>
	/// 路面按阶段制作添加
	/// </summary>
	/// <returns>The road0_ type_ s p_ s t_ add.</returns>
	/// <param name="roadType">Road type.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="sceneType">Scene type.</param>
	private List<Vo_RoadType> chooseRoad0Type_SP_ST_Add(string roadType, float speed,string sceneType)
	{
		// Adds the scene type to the key, e.g. RT_0_2_20_ST_1 for speed 20 and scene type ST_1.
		string key = string.Format ("{0}_{1}_{2}", roadType, Mathf.RoundToInt (speed).ToString (), sceneType);
		if (! roads_ht.ContainsKey (key)) {
			List<Vo_RoadType> vo = new List<Vo_RoadType>();
			roads_ht.Add(key, vo);
		}
		return roads_ht [key] as List<Vo_RoadType>;
	}

	/// <summary>
	/// Chooses the roa d0_ type_ s p_ st.
	/// </summary>
	/// <returns>The roa d0_ type_ s p_ st.</returns>
	/// <param name="roadType">Road type.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="sceneType">Scene type.</param>
	private List<Vo_RoadType> chooseRoad0Type_SP_ST(string roadType, float speed,string sceneType)
	{
		string key = string.Format ("{0}_{1}_{2}", roadType, Mathf.RoundToInt (speed).ToString (), sceneType);
		if (roads_ht.ContainsKey (key)) {
			return roads_ht [key] as List<Vo_RoadType>;
		}
		
		return null;
	}


	/// <summary>
	/// Null until creatInstance1_21 has run.
	/// </summary>
	public static Factory_Road instance
	{
		get{
			return s_Instance;
		}
	}

	/// <summary>
	/// Must run before any creatInstance_N, since those use s_Instance without creating it; calling
	/// it again discards every road loaded so far.
	/// </summary>
	public static void creatInstance1_21(AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_Road ();
		s_Instance.face_initFace ();
	}
	/// <summary>
	/// Each creatInstance_N forwards to Init_N on the existing instance. Running one twice adds its
	/// roads again, and its road ids then make Hashtable.Add throw.
	/// </summary>
	public static void creatInstance_1(AssetBundleRes assetBundle)
	{
		s_Instance.Init_1 (assetBundle);
	}
	public static void creatInstance_2(AssetBundleRes assetBundle)
	{
		s_Instance.Init_2 (assetBundle);
	}
	public static void creatInstance_3(AssetBundleRes assetBundle)
	{
		s_Instance.Init_3 (assetBundle);
	}
	public static void creatInstance_4(AssetBundleRes assetBundle)
	{
		s_Instance.Init_4 (assetBundle);
	}
	public static void creatInstance_5(AssetBundleRes assetBundle)
	{
		s_Instance.Init_5 (assetBundle);
	}
	public static void creatInstance_6(AssetBundleRes assetBundle)
	{
		s_Instance.Init_6 (assetBundle);
	}
	public static void creatInstance_7(AssetBundleRes assetBundle)
	{
		s_Instance.Init_7 (assetBundle);
	}
	public static void creatInstance_8(AssetBundleRes assetBundle)
	{
		s_Instance.Init_8 (assetBundle);
	}
	public static void creatInstance_9(AssetBundleRes assetBundle)
	{
		s_Instance.Init_9 (assetBundle);
	}
	public static void creatInstance_10(AssetBundleRes assetBundle)
	{
		s_Instance.Init_10 (assetBundle);
	}
	public static void creatInstance_11(AssetBundleRes assetBundle)
	{
		s_Instance.Init_11 (assetBundle);
	}
	public static void creatInstance_12(AssetBundleRes assetBundle)
	{
		s_Instance.Init_12 (assetBundle);
	}
	public static void creatInstance_13(AssetBundleRes assetBundle)
	{
		s_Instance.Init_13 (assetBundle);
	}
	public static void creatInstance_14(AssetBundleRes assetBundle)
	{
		s_Instance.Init_14 (assetBundle);
	}
	public static void creatInstance_15(AssetBundleRes assetBundle)
	{
		s_Instance.Init_15 (assetBundle);
	}
	public static void creatInstance_16(AssetBundleRes assetBundle)
	{
		s_Instance.Init_16 (assetBundle);
	}
	public static void creatInstance_17(AssetBundleRes assetBundle)
	{
		s_Instance.Init_17 (assetBundle);
	}
	public static void creatInstance_18(AssetBundleRes assetBundle)
	{
		s_Instance.Init_18 (assetBundle);
	}
	public static void creatInstance_19(AssetBundleRes assetBundle)
	{
		s_Instance.Init_19 (assetBundle);
	}
	public static void creatInstance_20(AssetBundleRes assetBundle)
	{
		s_Instance.Init_20 (assetBundle);
	}
	public static void creatInstance_21(AssetBundleRes assetBundle)
	{
		s_Instance.Init_21 (assetBundle);
	}
	public void Init_1(AssetBundleRes assetBundle)
	{
		// Each Init_N reads one named CSV table from the bundle. Init_1 to Init_20 go through
		// resolveCSV and so fill the stage, type and id indexes.
		string[] readlist = DevTools.readCsv (assetBundle, "roads");
		resolveCSV(readlist);
	}
	public void Init_2(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_0_0");
		resolveCSV(readlist);
	}
	public void Init_3(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_0_1");
		resolveCSV(readlist);
	}
	public void Init_4(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_0_2_SP18");
		resolveCSV(readlist);
	}
	public void Init_5(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_0_2_SP20");
		resolveCSV(readlist);
	}
	public void Init_6(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_0_2_SP22");
		resolveCSV(readlist);
	}
	public void Init_7(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_0_2_SP25");
		resolveCSV(readlist);
	}
	public void Init_8(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_1_1");
		resolveCSV(readlist);
	}
	public void Init_9(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_1_2_SP18");
		resolveCSV(readlist);
	}
	public void Init_10(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_1_2_SP20");
		resolveCSV(readlist);
	}
	public void Init_11(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_1_2_SP22");
		resolveCSV(readlist);
	}
	public void Init_12(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_1_2_SP25");
		resolveCSV(readlist);
	}
	public void Init_13(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_1_3");
		resolveCSV(readlist);
	}
	public void Init_14(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_1_4");
		resolveCSV(readlist);
	}
	public void Init_15(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_1_5");
		resolveCSV(readlist);
	}
	public void Init_16(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_2");
		resolveCSV(readlist);
	}
	public void Init_17(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads0_RT_3");
		resolveCSV(readlist);
	}
	public void Init_18(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads1");
		resolveCSV(readlist);
	}
	public void Init_19(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads2");
		resolveCSV(readlist);
	}
	public void Init_20(AssetBundleRes assetBundle)
	{
		string[] readlist = DevTools.readCsv (assetBundle, "roads99999");
		resolveCSV(readlist);
	}
	public void Init_21(AssetBundleRes assetBundle)
	{
		// Only this table goes through resolveCSVTest, so its roads are reachable through
		// getRoadsTest alone.
		string[] readlist = DevTools.readCsv (assetBundle, "roadsTest");
		resolveCSVTest(readlist);
	}
}
