/*
 * Verifies login and payments against two server URLs and keeps a local list of bill numbers in
 * PlayerPrefs. PostLogin posts a token and starts the game when the server answers A. PostPay
 * posts a bill number, parses a reply of the form state#billno, grants the stored product on A,
 * and then updates the local list. The list lives under the key Billnos as #-terminated entries,
 * and each listed bill number is also its own key holding a product index. The instance is set in
 * Awake.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Timers;

public class PPManager : MonoBehaviour {

	public int AppId = 0;
	public string AppKey = "YOUR_PP_APP_KEY";
	public string ReciveCallBackMsgObj = "Main Camera";

	public string loginVerifyUrl = "http://192.168.188.54:8888/buyVerify/pnm/PPcheckSession.action";
	public string payVerifyUrl = "http://203.0.113.30:7778/buyVerify/pnm/Verify_PP.action";
    public string title1;
    public string title2;
    public string title3;
    public string title4;
	
    private bool isInit;
    private int curProductIndex;
    private string curBillno;

    public class VeriPay
    {
        public string state;
        public string billno;
    }

    private static PPManager _instance;
    public static PPManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

	void Start () {
	}


    public void BuyProduct(int productIndex,int count) {
		if (Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
    }

    public void LoginPP()
    {
    }

    //付款成功后的逻辑
    void PaySucceed(int productIndex)
    {
        // Looks up the purchase entry for the index, credits its buyCount, and refreshes the
        // top-right window. It then reports success to Payer_OSCB_Impl.
        Vo_Pay pay = Service.instance.f_getPay(productIndex);
        Service.instance.pay_success(pay.buyCount);
        CTopRightWindow ctrw = CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight) as CTopRightWindow;
        ctrw.RefreshWindow();

        Payer_OSCB_Impl.OnPayCompleteCallBack(true);
    }

    //登陆验证,注意：如果是访问自己的url,用iphone4真机掉试是过不了的，要用局域网内防火墙是关闭的机子才行
    //验证
    IEnumerator PostLogin(string token_key)
    {
        WWWForm form = new WWWForm();
        form.AddField("token", token_key);

        WWW www = new WWW(loginVerifyUrl, form);

        yield return www;
        if (www.error == null)
		{
			// Only the exact reply A starts the game. Any other text, or a network error, leaves
			// the loading window as it is.
			if (www.text == "A")
			{
				CLoadingWindow.Instance.startGame();
				Debug.Log("=====" + www.text);
			}
		}
    }

    //支付校验

    IEnumerator PostPay(string billno)
    {
        WWWForm form = new WWWForm();
        form.AddField("billno", billno);

        WWW www = new WWW(payVerifyUrl, form);

        yield return www;
        if (www.error == null)
        {
            VeriPay vInfo = GetVeriInfo(www.text);
            // Only state A grants the product. The product index comes from the PlayerPrefs key
            // named after the bill number, which reads as 0 if it was never stored.
            if (vInfo.state == "A")
            {
                int productIndex = PlayerPrefs.GetInt(vInfo.billno);
                PaySucceed(productIndex);
            }
            // Runs for every reply without a network error, so states A, B and C remove the bill
            // from the local list and any other state records it.
            UpdateLocalReceipt(vInfo.state, vInfo.billno, 0);
        }
    }

    //更新本地订单号记录
    void UpdateLocalReceipt(string state, string billno, int productIndex)
    {
        // Billnos holds entries that each end in #, such as 111#222#. Splitting leaves a trailing
        // empty part, which the rebuild loops drop.
        string billnos = PlayerPrefs.GetString("Billnos");
        string[] idSplit = billnos.Split('#');
        
        switch (state)
        {
            // States A, B and C do the same thing: delete the bill's product-index key and rebuild
            // the list without it. For example, 111#222# with billno 111 becomes 222#.
            case "A":
                if (PlayerPrefs.HasKey(billno))
                {
                    PlayerPrefs.DeleteKey(billno);
                }
                string temp = string.Empty;
                foreach(string s in idSplit)
                {
                    if (s != billno && s.Trim() != string.Empty)
                    {
                        temp += s + "#";
                    }
                }
                PlayerPrefs.SetString("Billnos", temp);
                break;
            case "B":
                if (PlayerPrefs.HasKey(billno))
                {
                    PlayerPrefs.DeleteKey(billno);
                }
                string tempb = string.Empty;
                foreach (string s in idSplit)
                {
                    if (s != billno && s.Trim() != string.Empty)
                    {
                        tempb += s + "#";
                    }
                }
                PlayerPrefs.SetString("Billnos", tempb);
                break;
            case "C":
                if (PlayerPrefs.HasKey(billno))
                {
                    PlayerPrefs.DeleteKey(billno);
                }
                string tempc = string.Empty;
                foreach (string s in idSplit)
                {
                    if (s != billno && s.Trim() != string.Empty)
                    {
                        tempc += s + "#";
                    }
                }
                PlayerPrefs.SetString("Billnos", tempc);
                break;
            // Any other state appends the bill once and stores productIndex under its key. For
            // example, 111# with billno 333 becomes 111#333#. A bill already listed is left
            // unchanged.
            default:
                bool isCached = false;
                foreach (string s in idSplit)
                {
                    if (s == billno)
                    {
                        isCached = true; break;
                    }
                }
                if (!isCached)
                {
                    billnos += billno; billnos += "#";
                    PlayerPrefs.SetString("Billnos", billnos);
                    PlayerPrefs.SetInt(billno, productIndex);
                }
                break;
                
        }
        Debug.Log("billnos===" + billnos);
        // Writes the PlayerPrefs changes to disk right away.
        PlayerPrefs.Save();
    }

    public void CheckBuyed()
    {
        Debug.Log("testCheckedBuyed");
        if (Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
    }

    /// <summary>
    /// Splits the reply on # and takes the first part as state and the second as billno, so A#1234
    /// gives state A and billno 1234. A reply without # leaves billno null.
    /// </summary>
    VeriPay GetVeriInfo(string VeriStr)
    {
        VeriPay vInfo = new VeriPay();
        string[] vSplit = VeriStr.Split('#');
        string[] vS = new string[4];
        int i = 0;
        foreach (string s in vSplit)
        {
            vS[i] = s;
            i++;
        }
        vInfo.state = vS[0];
        vInfo.billno = vS[1];
        return vInfo;
    }
}
