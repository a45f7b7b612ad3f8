/*
 * Makes the single trigger volumes that the manager attaches to obstacles. MakeObstacleTrigger
 * wraps MakeObstacle with no outer trigger, and the base point override keeps a trigger made while
 * running ahead of the player.
 */
using UnityEngine;

public class CObstacleActiveTriggerFactory : CObstacleFactory
{
    /// <summary>
    /// The manager finds this factory by this string, so the factory's strType must equal it.
    /// </summary>
    public static string strObsTriggerType = "O_T";

    public override CObstacle MakeObstacle(Vo_Road vRoad, Vo_Vector3 vo, Vector3 roadLeftBottomPoint, Vector3 posOffset, CObstacleActiveTrigger obsTrigger)
    {
        // 从路块的左下角往右上角生成障碍物，应该随着位置编码的不同而偏移不同的距离

        Vector3 basePoint = GetBasePoint(roadLeftBottomPoint, posOffset);

        int count = vRoad.count;

        if (count > 1)
        {
            // shouldn't happen
            Logcat.LogError("somewrong here?");
            return null;
        }

        //暂时数据格式使用的是Vo_Vector类，所以需要转换
        Vo_Trigger triggerVo = (Vo_Trigger)vo;

        GameObject result = CGOPool.instance.CreateObj(strType, m_ObstaclePrefab.gameObject, nCacheInPoolNum, CGOPool.EnumObjType.Type_Obstacle);
        if (null != result)
        {
            CObstacleActiveTrigger cTrigger = result.GetComponent<CObstacleActiveTrigger>();
            if (null != cTrigger)
            {
                // The data was cast to trigger data above; that cast throws for any other type.
                cTrigger.Init(triggerVo, basePoint, vRoad.speed);
                // Triggers are not nested; a trigger passed in only logs a message.
                if (null != obsTrigger)
                {
                    Logcat.Log("trigger's trigger?");
                }

                return cTrigger;
            }
            else
            {
                Logcat.LogError("pool create CObstacleActiveTrigger fail");
            }
        }
        return null;
    }

    /// <summary>
    /// 生成一个独立的跳跳卡
    /// </summary>
    /// <returns></returns>
    public override CObstacle MakeObstacleTrigger(Vo_Road vRoad, Vo_Vector3 vo, Vector3 roadLeftBottomPoint, Vector3 posOffset)
    {
        CObstacleActiveTrigger triggerTriggerComponent = (CObstacleActiveTrigger)MakeObstacle(vRoad, vo, roadLeftBottomPoint, posOffset, null);
        if (null != triggerTriggerComponent)
        {
            return triggerTriggerComponent;
        }
        Logcat.LogError("wrong");
        return null;
    }

    /// <summary>
    /// 这个方法专门调整动态跳跳卡Y值
    /// </summary>
    /// <param name="roadLeftBottomPoint"></param>
    /// <param name="posOffset"></param>
    /// <returns></returns>
    protected override Vector3 GetBasePoint(Vector3 roadLeftBottomPoint, Vector3 posOffset)
    {
        Vector3 retPoint = base.GetBasePoint(roadLeftBottomPoint, posOffset);
        float playerZ = CPlayer.Instance.gameObject.transform.position.z;
        // While the game is running, a point at or behind the player moves to 3 units ahead; e.g.
        // player z 50 and point z 48 give 53, so the player still reaches it.
        if (CGame.instance.state.state == EnumGameState.Running && retPoint.z <= playerZ)
        {
            retPoint.z = playerZ + 3;
        }
        return retPoint;
    }

}
