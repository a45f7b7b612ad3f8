/*
 * A Unity component holding first-payment state; it is not a Vo_Base.
 */
using UnityEngine;
public class Vo_FirstPay : MonoBehaviour
{
    public int payTimes;//未支付的充值档次，不表示次数 
    public int firstPayCount;
    public bool isGetFirstPayReward;
}
