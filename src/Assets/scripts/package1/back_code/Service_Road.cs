/*
 * Holds the queue of road layouts for one run. initRoadList clears the queue and fills it from
 * Factory_Road. Every layout goes through filterRoad, which picks each grid cell's candidate roads
 * by their probabilities. getRoads takes layouts off the front, and insertRoad and addRoad push a
 * random layout of a given road type to the front or back. Stage "0" refills itself whenever
 * getRoads empties the queue, and initRoadList must run before the other public methods because
 * roadList is null until then.
 */
using UnityEngine;
using System.Collections.Generic;
public class Service_Road {

	private ServiceUnit_Player su_player;

	/// <summary>
	/// Size of the list initData last filled the queue from. insertRoad, addRoad and restart leave
	/// it as it is, so getRSurplus can exceed it.
	/// </summary>
	private int maxCount;
	
	private List<Vo_RoadType> roadList;

    private string stage_use = "100";

	//构造方法
	public Service_Road (ServiceUnit_Player suPlayer)
	{

		su_player = suPlayer;

	}

    //新开始一局调用
	public void initRoadList(string stage)
    {

		//创建roadlist
        if(null == roadList)
        {
		    roadList = new List<Vo_RoadType>();
        }

        roadList.Clear();

        stage_use = stage;

		initData(stage);
	}
    //根据数据创建新的 roadlist
	private void initData(string stage)
    {
        
        if (stage.Equals("0"))//延新手教程
        {
            List<Vo_RoadType> tempL = null;

            // In stage "0", an entry under DJ_1 in Service switches the source to the RT_1_1
            // layouts.
            if (Service.instance.sgd_containsKey("DJ_1"))
            {
                tempL = getF_RoadList_RT("RT_1_1");
            }
            else
            {
                tempL = getF_RoadList(stage);
            }
          
		    if(null != tempL)
            {
                maxCount = tempL.Count;//记录本关最大的场景个数

		        foreach(Vo_RoadType vo in tempL)
                {
                    Vo_RoadType tempV = filterRoad(vo);

			        roadList.Add(tempV);
		        }
            }
            
		}
        else //开始新的一局
        {
            // Any stage other than "0" takes the stage "100" layouts, whatever the argument says.
            List<Vo_RoadType> roadl = getF_RoadList("100");           
            maxCount = roadl.Count;
            
            foreach(Vo_RoadType vo in roadl)
            {
                Vo_RoadType tempV = filterRoad(vo);

                roadList.Add(tempV);
            }
        }

	}
	//剩余场景个数
	public int getRSurplus()
    {

		return roadList.Count;
	}

    public int getRMax()
    {
        return maxCount;
    }
    
	//插入场景
    public void insertRoad(string roadType)
    {
        Vo_RoadType vo = getF_RoadRandom(roadType);

        if(vo != null)
        {

            roadList.Insert(0, filterRoad(vo));

        }

	}
    //添加场景
    public void addRoad(string roadType)
    {
        Vo_RoadType vo = getF_RoadRandom(roadType);

        if(vo != null)
        {

            roadList.Add(filterRoad(vo));

        }

    }

	/// <summary>
	/// Appends the filtered layouts of the given stage to what is still queued. Nothing is cleared,
	/// and maxCount keeps its value.
	/// </summary>
	public void restart(string stage)
    {

		//1.得到room数据分割list
        List<Vo_RoadType> pathVList = getF_RoadList(stage);

        foreach(Vo_RoadType vo in pathVList)
        {

            //调用filter筛选list，输出vo
            Vo_RoadType retVo = filterRoad(vo);

            //将vo添roadlist
            roadList.Add(retVo);
        }
	}
    
	//取出一个房间数据
	public Vo_RoadType getRoads()
    {

		Vo_RoadType v_vo = null;

		// An empty queue gives null.
		if(roadList.Count>0)
        {

			v_vo = roadList[0];

			roadList.RemoveAt(0);
		}

        // When the last layout is taken while the player is in stage "0", the queue is rebuilt, so
        // those layouts repeat.
        if(roadList.Count == 0 && su_player.getRPlayerStage().Equals("0"))//延新手教程
        {
            initData(su_player.getRPlayerStage());
        }

		return v_vo;
	}

    //筛选process
    private Vo_RoadType filterRoad(Vo_RoadType vo)
    {
        // The copy gets a fresh grid, so the factory's roadModel array is not overwritten, and
        // null cells stay null. A cell may still hold the factory's own list when
        // chooseRoadByProbability returns it unchanged.
        Vo_RoadType returnVo = new Vo_RoadType();
        DevTools.copy(vo, returnVo);

        int len0 = vo.roadModel.GetLength(0);
        int len1 = vo.roadModel.GetLength(1);

        List<Vo_Road>[,] _roadModel = new List<Vo_Road>[len0, len1];

        for(int _i = 0; _i < len0; _i++)
        {
            for(int _j = 0; _j < len1; _j++)
            {
                if(null != vo.roadModel[_i, _j])
                {

                    List<Vo_Road> vr = chooseRoadByProbability(vo.roadModel[_i, _j], returnVo);
                    _roadModel[_i, _j] = vr;
                }
            }
        }

        returnVo.roadModel = _roadModel;

        return returnVo;
    }
    //筛选条件
    private List<Vo_Road> chooseRoadByProbability(List<Vo_Road> list, Vo_RoadType vort)
    {
        List<Vo_Road> returnL = new List<Vo_Road>();

        Vo_Road tempVor = null;

        // With several candidates, those whose objectId contains "DJ_" compete for one slot. One
        // is drawn by odds, copied and placed after all other entries with a non-blank objectId.
        // Null and blank entries are dropped. If no entry contains "DJ_", the list is returned as
        // it is.
        if(list.Count > 1)
        {
            List<Vo_Road> djl = new List<Vo_Road>();

            //得到dj低级箭头
            foreach(Vo_Road _v in list)
            {
                if(null != _v && null != _v.objectId && _v.objectId.Trim().Length > 0
                   && _v.objectId.Contains("DJ_"))
                {
                    djl.Add(_v);
                }
            }

            if(djl.Count > 0)
            {
                tempVor = filterVoRoad(djl);

                djl = null;

                foreach(Vo_Road _v in list)
                {
                    if(null != _v && null != _v.objectId && _v.objectId.Trim().Length > 0 && !_v.objectId.Contains("DJ_"))
                    {
                        returnL.Add(_v);
                    }
                }

                if(tempVor != null)
                {
                    Vo_Road nTemp = tempVor;

                    designationVo(nTemp, vort);

                    returnL.Add(nTemp);
                }

                return returnL;

            }else
            {
                djl = null;
            }
        }else if(list.Count == 1)
        {

            // A single candidate with probability exactly 1.0 is kept as the same object;
            // otherwise it is drawn by odds. If the draw picks nothing, or the list is empty, the
            // original list is returned.
            Vo_Road vor = list[0];

            if(null != vor && null != vor.objectId && vor.objectId.Trim().Length > 0)
            {

                if(vor.probability == 1.0f)
                {
                    tempVor = vor;

                }else
                {
                    tempVor = filterVoRoad(list);
                }

                if(tempVor != null)
                {
                    List<Vo_Road> nList = new List<Vo_Road>();

                    designationVo(tempVor, vort);

                    nList.Add(tempVor);

                    return nList;
                }
            }

        }


        return list;
    }

    private Vo_Road filterVoRoad(List<Vo_Road> list)
    {
        Vo_Road retVo = null;

        // An index equal to list.Count is the padding slot added by calculatingOdds and yields
        // null.
        int rand = calculatingOdds(list);

        if(rand < list.Count)
        {
            retVo = copyVor(list[rand]);
            
        }else
        {
            retVo = null;
        }

        return retVo;
    }

    //计算几率
    private int calculatingOdds(List<Vo_Road> DList)
    {
        List<int> returnL = new List<int>();

        int tt = 0;

        foreach(Vo_Road _vo in DList)
        {
            // Weights are whole percentages, truncated, so 0.333 counts as 33. For example, 0.3
            // and 0.5 give 30 and 50, a total of 80, so a remainder of 20 is appended at index 2
            // as the slot meaning no entry.
            int val = (int)(_vo.probability * 100);

            tt += val;

            returnL.Add(val);
        }

        if(tt < 100)
        {
            returnL.Add(100 - tt);
        }

        int reV = DevTools.getObjByOdds(returnL);

        returnL = null;

        return reV;
    }

    private Vo_Road designationVo(Vo_Road returnVo, Vo_RoadType vort)
    {
        

        return returnVo;
    }


	private List<Vo_RoadType> getF_RoadList(string stage)
    {
		return Factory_Road.instance.getRoads(stage);
	}

    private List<Vo_RoadType> getF_RoadList_RT(string roadType)
    {
        return Factory_Road.instance.getRoad0ByRT(roadType);
    }

    //根据RT获取
    private Vo_RoadType getF_RoadRandom(string roadType)
    {
        List<Vo_RoadType> v_list = Factory_Road.instance.getRoad0ByRT(roadType);

        if(v_list != null && v_list.Count > 0)
        {
            int rt = RamdonFactory.instance().getRandom(0, v_list.Count);

            return v_list[rt];
        }

        // A null list, or no layouts for the type, gives null, and then insertRoad and addRoad add
        // nothing.
        return null;
    }

    //复制一个VorList
    private List<Vo_Road> copyLvor(List<Vo_Road> list)
    {
        List<Vo_Road> retList = null;

        if(null != list)
        {
            retList = new List<Vo_Road>();

            foreach(Vo_Road _vo in list)
            {

                // Null entries are skipped, so the copy can be shorter than the source.
                if(_vo != null)
                {
                    Vo_Road vorTe = copyVor(_vo);
                    if(vorTe != null)
                    {
                        retList.Add(vorTe);
                    }
                }
            }
        }        

        return retList;
    }

    //复制vor
    private Vo_Road copyVor(Vo_Road vo)
    {
        Vo_Road retvo = null;

        if(vo != null)
        {
            retvo = vo.cloneVo();

            // When the source has a crList, the clone gets a new list of recursively copied
            // children in its place.
            if(null != vo.crList)
            {
                List<Vo_Road> tempList = copyLvor(vo.crList);

                if(tempList != null)
                {
                    retvo.crList = tempList;
                }
            }
        }

        return retvo;
    }

}
