/*
 * Implements Payer by forwarding each operation and its arguments to the Android activity method
 * of the matching name through AndriodFunc. The PayType constants are values for the payType
 * argument.
 */
using UnityEngine;

public class Payer_Android : Payer
{
    const string func_reCheck = "tryPayAtStart";
    const string func_startPay = "startPay";

    //支付类型
    public const string PayType_Auto = "PayType_Auto";
    public const string PayType_PhonePay = "PayType_PhonePay";
    public const string PayType_AliPay = "alipay";
    public const string consume = "consume";

    private string appSimName;
    private string appActivityName;

    public Payer_Android(string appSimName)
    {
        this.appSimName = appSimName;
    }
    public override void pay(int waresIndex,int buyCount)
    {
        AndriodFunc.call(func_startPay, new object[] { waresIndex, buyCount });
    }
    public override void pay(int waresIndex, string payType,int buyCount)
    {
        AndriodFunc.call(func_startPay, new object[] { waresIndex, payType, buyCount });
    }
    public override void tryPayAtStart()
    {
        AndriodFunc.call(func_reCheck);
    }

    public override void dianJinConsume(int waresIndex, int buyCount) {
        AndriodFunc.call(consume, new object[] { waresIndex, buyCount });
    }

    public override string getBalance()
    {
        // Returns null when AndriodFunc skips the call or the call fails.
        string balance = AndriodFunc.call<string>("getBalance");
        return balance;
    }
}
