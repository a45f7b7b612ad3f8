/*
 * Receives string messages from the Android side through its public non-abstract methods and
 * forwards each one to an abstract handler that a subclass implements.
 */
using UnityEngine;


/// <summary>
/// 非预安装 响应从Andriod侧的输入
/// 缺省地区 国内
/// </summary>
public abstract class Payer_OSCB : MonoBehaviour
{

    public abstract void onPaySuccess(Vo_CheckFromSer data);
    public abstract void onPayFailDone();
    public abstract void onConsumeDone(string data);
    public abstract void onAppActivedDone(string data);



    public void onPaySuccess(string data)
    {
        // Null or empty data is dropped without calling any handler. Otherwise the JSON is parsed
        // into Vo_CheckFromSer.
        if (!string.IsNullOrEmpty(data))
        {
            Vo_CheckFromSer vo = JsonTooles.read<Vo_CheckFromSer>(data);
            onPaySuccess(vo);
        }
    }

    public void onPayFail()
    {
        onPayFailDone();
    }

    public void onConsume(string data)
    {
        onConsumeDone(data);

    }

    public void activedDone(string data)
    {
        onAppActivedDone(data);

    }


}
