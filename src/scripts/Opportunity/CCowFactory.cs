/*
 * Places vRoad.count pooled cows in a forward line from the base point. Each gets the road's speed
 * and is attached to the optional move trigger.
 */
using UnityEngine;

public class CCowFactory : CObstacleFactory
{
    public float curveOffset;
    public float beginRatio;
    public float endRatio = 1.0f;
    int previewSteps = 10;

    public override CObstacle MakeObstacle(Vo_Road vRoad, Vo_Vector3 vo, Vector3 roadLeftBottomPoint, Vector3 posOffset, CObstacleActiveTrigger obsTrigger)
    {
        Vector3 basePoint = GetBasePoint(roadLeftBottomPoint, posOffset);

        int cowCount = vRoad.count;
        for (int i = 0; i < cowCount; i++ )
        {
            GameObject resultCow = CGOPool.instance.CreateObj(strType, m_ObstaclePrefab.gameObject, nCacheInPoolNum, CGOPool.EnumObjType.Type_Obstacle);
            CCow cowComponent = resultCow.GetComponent<CCow>();
            if (null != cowComponent)
            {
                Vector3 v3 = Vector3.zero;
                if (cowCount > 1)
                {
                    // Cows are one player jump length apart, using the player's speed relative to
                    // the road; e.g. 3 cows with length 6 sit at 0, 6 and 12. A single cow stays
                    // at the base point.
                    v3 = new Vector3(0, 0, CalcJumpLength(CPlayer.Instance.currentSpeed - vRoad.speed, CPlayer.Instance.jumpHeight) * i);
                }
                cowComponent.Init(vo, basePoint + v3, vRoad.speed);
                if (null != obsTrigger)
                {
                    obsTrigger.AddTriggerTarget(cowComponent);
                }    
            }
            else
            {
                Logcat.LogError("pool create coin fail");
            }
        }

        return null;
    }


}
