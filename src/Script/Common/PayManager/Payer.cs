/*
 * Abstract payment backend: it starts a purchase with or without a payment type, retries pending
 * payments at startup, consumes, and reads a balance.
 */
using UnityEngine;

public abstract class Payer
{
    public abstract void pay(int waresIndex,int buyCount);
    public abstract void pay(int waresIndex,string payType,int buyCount);
    public abstract void tryPayAtStart();

    /// <summary>
    /// 缺省地区 国外
    /// 1，应用启动加载
    /// 2，每次支付时做
    /// </summary>
    public abstract void dianJinConsume(int waresIndex, int buyCount);
    public abstract string getBalance();
}
