/*
 * Base factory that takes an obstacle from the pool by its type string and initializes it at the
 * road corner plus offset with the road's speed. It then attaches the obstacle to an optional move
 * trigger. Subclasses override MakeObstacle for multi-object layouts, and helpers turn the
 * player's jump into lengths and curve offsets.
 */
using UnityEngine;

public class CObstacleFactory : MonoBehaviour
{
    public string strType;
    public CObstacle m_ObstaclePrefab;
    public int nCacheInPoolNum = 10;

    public virtual CObstacle MakeObstacle(Vo_Road vRoad, Vo_Vector3 vo, Vector3 roadLeftBottomPoint, Vector3 posOffset, CObstacleActiveTrigger obsTrigger)
    {
        // 从路块的左下角往右上角生成障碍物，应该随着位置编码的不同而偏移不同的距离

        Vector3 basePoint = GetBasePoint(roadLeftBottomPoint, posOffset);

        int count = vRoad.count;

        // This base version makes one object; a count above 1 logs an error and creates nothing.
        if (count > 1)
        {
            // shouldn't happen
            Logcat.LogError("somewrong here?" + vo.id);
            return null;
        }

        GameObject result = CGOPool.instance.CreateObj(strType, m_ObstaclePrefab.gameObject, nCacheInPoolNum, CGOPool.EnumObjType.Type_Obstacle);
        if (null != result)
        {
            CObstacle cObstacle = result.GetComponent<CObstacle>();
            if (null != cObstacle)
            {
                cObstacle.Init(vo, basePoint, vRoad.speed);
                if (null != obsTrigger)
                {
                    obsTrigger.AddTriggerTarget(cObstacle);
                }

                return cObstacle;
            }
            else
            {
                Logcat.LogError("pool create truck fail");
            }
        }
        return null;
    }

    //生成一个单独的障碍物碰撞包围体进行测试
    public virtual CObstacle MakeObstacleTrigger(Vo_Road vRoad, Vo_Vector3 vo, Vector3 roadLeftBottomPoint, Vector3 posOffset)
    {
        return null;
    }

    protected virtual Vector3 GetBasePoint(Vector3 roadLeftBottomPoint, Vector3 posOffset)
    {
        Vector3 basePoint = roadLeftBottomPoint + posOffset;

        return basePoint;
    }

    public void InitObsModel()
    {
        // Loads the model and attributes for this type onto the prefab itself.
        m_ObstaclePrefab.InitModelInfo(strType);
    }

    /// <summary>
    /// (0,0),(0.5,1),(1,0), 根据z值计算Y的值，即标准化抛物线
    /// </summary>
    /// <returns>The jump curve.</returns>
    /// <param name="z">Z.</param>
    float NormalizedJumpCurve(float z)
    {
        //y=4x(1-x)
        return 4 * z * (1 - z);
    }

    protected float CalcJumpLength(float speed, float jumpHeight)
    {
        return CPlayer.Instance.JumpLength(speed, jumpHeight);
    }

    /// <summary>
    /// 当ratio为0时，坐标原点在跳台尽头，当ratio为1时，坐标原点在可起跳位置
    /// </summary>
    /// <returns>The jump curve.</returns>
    protected Vector3 CalcJumpCurve(float ratio, float speed)
    {
        float jumpLength = CalcJumpLength(speed, CPlayer.Instance.jumpHeight);
        // Forward distance grows linearly with the ratio, while height follows y = 4r(1 - r); e.g.
        // length 8, height 2 and ratio 0.25 give 2 forward and 1.5 up, along the factory's own
        // axes.
        return Vector3.zero + transform.forward * jumpLength * ratio + transform.up * NormalizedJumpCurve(ratio) * CPlayer.Instance.jumpHeight;
    }

    /// <summary>
    /// 除了刚开始出来的部分之外，金币都是浮在空中的，不需要乘以比率
    /// </summary>
    /// <param name="nIndex"></param>
    /// <returns></returns>
    protected Vector3 CalcCoinPosNoVault(int nIndex, Vo_Vector3 coinSize)
    {
        // Coins are spaced by their depth Z; e.g. index 3 with Z 1.5 sits 4.5 forward.
        return Vector3.zero + transform.forward * nIndex * coinSize.Z;
    }

}
