/*
 * Spawns coin runs for one road entry. A road without an arrAPos list gets one run at the base
 * point. Otherwise each nonzero slot gets a run, shifted forward by the slot index times one
 * player jump length. Each run places vRoad.count pooled coins, either along a jump arc or in a
 * flat line. Each coin is then initialized, matched to the double-coin power and registered with
 * the optional move trigger.
 */
using UnityEngine;

public class CCoinFactory : CAssistItemFactory
{
    public float curveOffset;
    public float beginRatio;
    public float endRatio = 1.0f;
    int previewSteps = 10;

    public override CObstacle MakeObstacle(Vo_Road vRoad, Vo_Vector3 vo, Vector3 roadLeftBottomPoint, Vector3 posOffset, CObstacleActiveTrigger obsTrigger)
    {
        Vector3 basePoint = GetBasePoint(roadLeftBottomPoint, posOffset);

        if (null == vRoad.arrAPos)
        {
            //如果式直袋跳，只用填一下安装为止
            MakeCoins(vRoad, vo, obsTrigger, basePoint);
        }
        else
        {
            //如果是曲袋跳，填充每个位置
            int aPosCount = vRoad.arrAPos.Count;
            for (int i = 0; i < aPosCount; i++)
            {
                if (0 != vRoad.arrAPos[i])
                {
                    // The spacing uses the player's speed relative to the road's own speed; e.g.
                    // slot 2 with a jump length of 8 starts 16 units forward of the base point.
                    Vector3 v3 = new Vector3(basePoint.x, basePoint.y, basePoint.z + CalcJumpLength(CPlayer.Instance.currentSpeed - vRoad.speed, CPlayer.Instance.jumpHeight) * i);
                    MakeCoins(vRoad, vo, obsTrigger, v3);
                }
            }
        }
        return null;
    }

    private void MakeCoins(Vo_Road vRoad, Vo_Vector3 vo, CObstacleActiveTrigger obsTrigger, Vector3 basePoint)
    {
        Vo_Item voObs = (Vo_Item)vo;

        int coinNum = vRoad.count;
        for (int i = 0; i < coinNum; i++)
        {
            GameObject resultCoin = CGOPool.instance.CreateObj(strType, m_ObstaclePrefab.gameObject, nCacheInPoolNum, CGOPool.EnumObjType.Type_Obstacle);
            CCoin coinComponent = resultCoin.GetComponent<CCoin>();
            if (null != coinComponent)
            {
                Vector3 offsetPos = Vector3.zero;
                if (coinNum > 1)
                {
                    // The ratio spreads the coins evenly from 0 to 1; e.g. 5 coins give 0, 0.25,
                    // 0.5, 0.75 and 1. A single coin skips this, stays at the base point and never
                    // divides by zero.
                    float ratio = (float)i / ((float)coinNum - 1);

                    if (vRoad.vaulted)
                    {
                        //如果是跳起的金币，会根据抛物线计算offset的值
                        offsetPos = CalcJumpCurve(ratio, CPlayer.Instance.currentSpeed - vRoad.speed);
                    }
                    else
                    {
                        //如果式水平金币，会根据金币浮空值来计算offset值
                        offsetPos = CalcCoinPosNoVault(i, voObs);
                    }
                }

                coinComponent.Init(voObs, basePoint + offsetPos, vRoad.speed);
                // Shows or hides the double effect to match the current state, then subscribes the
                // coin to later changes; CCoin.OnDisable removes that subscription.
                ProcessEffectOnSpawn(coinComponent);
                if (null != obsTrigger)
                {
                    obsTrigger.AddTriggerTarget(coinComponent);
                }
            }
            else
            {
                Logcat.LogError("pool create coin fail");
            }
        }
    }

    protected override void ProcessEffectOnSpawn(CObstacle obs)
    {
        CCoin cCoin = null;
        try
        {
            cCoin = (CCoin)obs;
        }
        catch (System.Exception)
        {
            Logcat.LogError("goooooooooooooooooooooot wrong.......here not a AssistItem :" + obs.name);
        }

        cCoin.ShowDoublePowerEffect(m_ShowDoubleEffect);

        PropertyController.Instance.OnGetDoubleCoin += cCoin.ShowDoublePowerEffect;
    }

    protected override void Start()
    {
        PropertyController.Instance.OnGetDoubleCoin += OnDoubleEffectEvent;
    }

}
