/*
 * Builds one pooled truck at the base point, initializes it with the road's speed and registers it
 * with the move trigger if one is given.
 */
using UnityEngine;

public class CTruckFactory : CObstacleFactory
{
    public override CObstacle MakeObstacle(Vo_Road vRoad, Vo_Vector3 vo, Vector3 roadLeftBottomPoint, Vector3 posOffset, CObstacleActiveTrigger obsTrigger)
    {
        //获得道路的顶点坐标值
        Vector3 basePoint = GetBasePoint(roadLeftBottomPoint, posOffset);

        int count = vRoad.count;

        //target信息暂时以Vo_Vector3传入是因为,有可能会更换类型格式以便拓展
        Vo_Obstacle voObs = (Vo_Obstacle)vo;

        GameObject result = CGOPool.instance.CreateObj(strType, m_ObstaclePrefab.gameObject, nCacheInPoolNum, CGOPool.EnumObjType.Type_Obstacle);
        if (null != result)
        {
            CTruck truckComponent = result.GetComponent<CTruck>();
            if (null != truckComponent)
            {
                // The data was cast to obstacle data above, and that cast throws for any other
                // data type.
                truckComponent.Init(voObs, basePoint, vRoad.speed);
                if (null != obsTrigger)
                {
                    obsTrigger.AddTriggerTarget(truckComponent);
                }

                // Only one truck is made per call. Null comes back when the pool returns nothing
                // or the object has no CTruck.
                return truckComponent;
            }
            else
            {
                Logcat.LogError("pool create truck fail");
            }
        }
        return null;
    }
}
