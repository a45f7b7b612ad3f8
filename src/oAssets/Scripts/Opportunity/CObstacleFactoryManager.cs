/*
 * Singleton that maps each child obstacle factory by its strType and builds a road's obstacles
 * from grid data. InitObstacleContainer must run first, because every lookup reads the map it
 * fills. createRoadObstacle starts a coroutine that gets a grid of road lists from Service, walks
 * it row by row and routes each entry by ID prefix to its factory, spreading the work over frames.
 * At the end it updates the spawn point if data arrived, and marks the work finished in every
 * case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


//生成障碍物的类型判定，是在道具工厂里读xml的时候，通过Item，READ出来判定类型，并赋值给Vo_Road的
public class CObstacleFactoryManager : MonoBehaviour
{
    private static CObstacleFactoryManager m_Instance;

    Dictionary<string, CObstacleFactory> m_ObstacleContainer = new Dictionary<string, CObstacleFactory>();

    /// <summary>
    /// 路块数据，二维数组
    /// </summary>
    private List<Vo_Road>[,] m_RoadBlockData = new List<Vo_Road>[8, 10];

    string sceneType;

    public static CObstacleFactoryManager instance
    {
        get
        {
            return m_Instance;
        }
    }

    void Awake()
    {
        // A second instance logs an error, and the first one stays the static instance.
        if (null == m_Instance)
        {
            m_Instance = this;
        }
        else
        {
            Logcat.LogError("CObstacleManager instance already existed!");
        }
    }

    public void InitObstacleContainer()
    {
        CObstacleFactory[] obstacleFactoryArray = gameObject.GetComponentsInChildren<CObstacleFactory>();
        if (null == obstacleFactoryArray)
        {
            Logcat.LogError("CObstacleFactory[] got null");
            return;
        }
        int nLen = obstacleFactoryArray.Length;
        // Each factory first prepares its prefab model and is then added under its strType.
        // Dictionary.Add throws on a duplicate, so every child factory needs a distinct type
        // string.
        for (int i = 0; i < nLen; i++)
        {
            //初始化位置，缩放
            obstacleFactoryArray[i].InitObsModel();
            //遍历出障碍物工厂，取出他的ID放到哈希里
            m_ObstacleContainer.Add(obstacleFactoryArray[i].strType, obstacleFactoryArray[i]);
        }
    }


    //通过ID获取特定障碍物工厂类实例
    public CObstacleFactory GetObstacleFactoryByStrID(string strType)
    {
        // An unknown type returns null, and every caller checks for it.
        if (m_ObstacleContainer.ContainsKey(strType))
        {
            return m_ObstacleContainer[strType];
        }

        return null;
    }

    /// <summary>
    /// 首先确定生成参数，上下文菜单后按tab键生成预览视图
    /// 每个预览块初始化都需要目标块类型和它的参数
    /// </summary>
    public void createRoadObstacle(Vector3 basePoint, string strRoadStyle)
    {
        StartCoroutine(useInitRandomRoadBlockContent(basePoint, strRoadStyle));
    }

    IEnumerator useInitRandomRoadBlockContent(Vector3 basePoint, string strRoadStyle)
    {
        // The grid and scene type come back by reference. On false nothing is built, but
        // SetWorkFinished still runs.
        if (Service.instance.r_getRoads(ref m_RoadBlockData, ref sceneType))
        {
            RunwayController.Instance.mp_RoadStyle = sceneType;
            int nLen1 = m_RoadBlockData.GetLength(0);
            int nLen2 = m_RoadBlockData.GetLength(1);
            //这里是按从左往右，从下往上创建的，屏幕上看是从前往后
            for (int j = 0; j < nLen2; j++)
            {
                // The inner loop walks the first index, so a whole row j is created before the
                // next one; e.g. i 0 to 7 all fill row 0 first.
                for (int i = 0; i < nLen1; i++)
                {
                    if (null != m_RoadBlockData[i, j])
                    {
                        List<Vo_Road> vRoadNewList = m_RoadBlockData[i, j];
                        foreach (Vo_Road vRoad in vRoadNewList)
                        {
                            if (null != vRoad && null != vRoad.objectId && vRoad.objectId.Length > 0)
                            {
                                //i是横向坐标，j是纵向坐标
                                Vector3 v3Offset = new Vector3(i + 1, 0, j);
                                // Column i maps to x = i + 1, so the first column sits one unit
                                // right of the base point; j maps straight to z.
                                CObstacleActiveTrigger obsTrigger = CreateObstacle(vRoad, basePoint, v3Offset, null, strRoadStyle);
                                // Child roads in crList share the trigger returned for the parent,
                                // so that one trigger starts all of them.
                                if (null != vRoad.crList && vRoad.crList.Count > 0)
                                {
                                    //除了创建一个触发块以外，这个道具上应该还有别的跳块，那么这些跳块应该也完成创建
                                    //而这些跳块的创建位置应该是相对位置，
                                    //这样做应该就是可以保证两个或三个跳块的间距能够被保证
                                    foreach (Vo_Road vr in vRoad.crList)
                                    {
                                        // Each child is raised by the parent obstacle's height
                                        // plus its own offsetY, and moved forward by its own
                                        // offset.
                                        Vo_Obstacle voObstacle = Service.instance.f_getObstacle(vRoad.objectId, vRoad.trigger);
                                        CObstacle trigger = CreateObstacle(vr, basePoint, v3Offset + new Vector3(0, voObstacle.Y + vr.offsetY, vr.offset), obsTrigger, strRoadStyle);
                                        // Each created child or single entry yields once, so
                                        // creation spreads over frames.
                                        yield return null;
                                    }
                                }
                                else
                                {
                                    yield return null;
                                }
                            }
                        }
                    }
                }
            }

            ObstacleController.Instance.UpdateSpawnPoint();
            yield return null;
        }
        ObstacleController.Instance.SetWorkFinished();
        yield return null;
    }

    void CreateObstacle(Vo_Road vRoad, Vector3 basePoint, Vector3 offsetV3, string strStyle)
    {
        CreateObstacle(vRoad, basePoint, offsetV3, null, strStyle);
    }

    //障碍物的创建
    //需要知道障碍物创建的种类,位置,以及障碍物数量(大部份障碍物为1个,只有金币可以多个数量)
    CObstacleActiveTrigger CreateObstacle(Vo_Road vRoad, Vector3 basePoint, Vector3 offsetV3, CObstacleActiveTrigger obsTrigger, string strStyle)
    {
        // Obstacle prefixes go through the obstacle table and may get their own trigger. DJ_ goes
        // through the item table, and NT_ uses the road ID as the factory type. Any other ID
        // creates nothing and returns null.
        if (vRoad.objectId.Contains("YD_")
            || vRoad.objectId.Contains("LZ_")
            || vRoad.objectId.Contains("JZ_")
            || vRoad.objectId.Contains("ZD_")
            || vRoad.objectId.Contains("CS_"))
        {
            //GetObstacle是Service类中的共有函数，Service类与Mono无关，纯C#类
            Vo_Obstacle voObstacle = Service.instance.f_getObstacle(vRoad.objectId, vRoad.trigger);
            if (null != voObstacle)
            {
                //通过返回的ID名获得特定类型的障碍物
                CObstacleFactory obs_factory = instance.GetObstacleFactoryByStrID(voObstacle.id);
                if (null != obs_factory)
                {

                    //如果触发器信息不是空，创建一个独立触发跳块

                    CObstacleActiveTrigger triggerOutter = obsTrigger;
                    // A new trigger is made only when none was passed in and the obstacle data
                    // defines one. It sits forward of the obstacle by the road's trigger value.
                    if (null == triggerOutter && null != voObstacle.trigger)
                    {
                        triggerOutter = CreateObstacleTrigger(GetTriggerLeftBottomPoint(basePoint, offsetV3, vRoad.trigger), voObstacle.trigger);
                    }
                    //创建跳块，跳物
                    CObstacle joTrigger = obs_factory.MakeObstacle(vRoad, voObstacle, basePoint, offsetV3, triggerOutter);
                    // Returns the trigger rather than the obstacle, so the caller can attach child
                    // roads to it; it may be null.
                    return triggerOutter;
                }
            }
        }
        else if (vRoad.objectId.Contains("DJ_"))
        {
            Vo_Item coinInfo = Service.instance.f_getItem(vRoad.objectId);
            if (null != coinInfo)
            {
                CObstacleFactory coin_factory = instance.GetObstacleFactoryByStrID(coinInfo.id);
                if (null != coin_factory)
                {
                    // Items get their x nudged inward by CalcCoinX. They only join an existing
                    // trigger, never create one, and this branch returns null.
                    coin_factory.MakeObstacle(vRoad, coinInfo, basePoint, new Vector3(CalcCoinX(offsetV3.x), offsetV3.y, offsetV3.z), obsTrigger);
                }
            }
        }
        else if (vRoad.objectId.Contains("NT_"))
        {
            //传入的是一个Vo_Road数据类的vo，其中objectId代表着道具的类型，其他数据如有自定义则是自定义数据
            Vo_Vector3 itemVo = new Vo_Vector3();
            itemVo.id = vRoad.objectId;

            CObstacleFactory item_factory = instance.GetObstacleFactoryByStrID(vRoad.objectId);
            if (null != item_factory)
            {
                //通过障碍物信息xml，获得障碍物名字，位置,xzy大小,等数据后，使用障碍物工厂创建障碍物
                //这一步也被合并创建了道具,目标路段数据,目标型号,目标位置和xyz的调整,目标的跳块
                item_factory.MakeObstacle(vRoad, itemVo, basePoint, new Vector3(CalcCoinX(offsetV3.x), offsetV3.y, offsetV3.z), obsTrigger);
            }
        }
        return null;
    }

    /// <summary>
    /// 使用动态xml会有启用一个独立的跳跳卡
    /// </summary>
    /// <returns>The obstacle trigger.</returns>
    /// <param name="v3Pos">V3 position.</param>
    /// <param name="voTrigger">Vo trigger.</param>
    CObstacleActiveTrigger CreateObstacleTrigger(Vector3 v3Pos, Vo_Trigger voTrigger)
    {
        Vo_Road vRoad = new Vo_Road();

        CObstacleFactory obs_factory = GetObstacleFactoryByStrID(CObstacleActiveTriggerFactory.strObsTriggerType);
        if (null != obs_factory)
        {
            // The trigger factory needs only the position and the trigger data, so an empty road
            // and a zero offset are passed.
            return (CObstacleActiveTrigger)obs_factory.MakeObstacleTrigger(vRoad, voTrigger, v3Pos, Vector3.zero);
        }
        else
        {
            return null;
        }
    }

    public void ResetV3(Vo_Vector3 v3)
    {

    }

    //计算跳块的左下角理论位置
    Vector3 GetTriggerLeftBottomPoint(Vector3 v3RoadLeftBottomPoint, Vector3 v3TargetOffset, float voTriggerOffset)
    {
        // e.g. base (0,0,100), offset (2,0,3) and trigger offset 5 give (2,0,108).
        return v3RoadLeftBottomPoint + v3TargetOffset + new Vector3(0, 0, voTriggerOffset);
    }

    //由于金币应该是浮空，而又不应该越过赛道碰不到的，所ITEM减小边缘金币以保证吃到
    float CalcCoinX(float x)
    {
        // Only columns 3 and 6 move half a unit left, e.g. 6 becomes 5.5. Exact float equality
        // holds because x comes from whole column numbers.
        if ((3 == x) || (6 == x))
        {
            return x - 0.5f;
        }
        return x;

    }
}
