using UnityEngine;

public class Payer_OSCB_Impl : Payer_OSCB
{
	public delegate void DgtOnPaySuccess(bool SuccessOrFail);
	public static DgtOnPaySuccess sOnPayCompleted;
	
	/// <summary>
	/// On the pay success.
	/// </summary>
	/// <param name='data'>
	/// pid.
	/// </param>
    public override void onPaySuccess(Vo_CheckFromSer data)
    {
		// data.waresIndex selects the pay entry, and that entry's id is what gets recorded as
		// paid.
		Vo_Pay vo =Service.instance.f_getPay(data.waresIndex);
		
		Service.instance.pay_success(vo.id);
		
		///----刷新主界面的数据
		CTopRightWindow t= CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight) as CTopRightWindow;
		t.RefreshWindow();
		
		SoundManager.PlaySound("A7");
		// Listeners are told only after the payment is recorded and the top-right window is
		// refreshed.
		OnPayCompleteCallBack(true);
    }
	
	/// <summary>
	/// sOnPayCompleted is static, so subscribers stay attached across instances and must
	/// unsubscribe themselves. A null check lets payments finish with no subscriber.
	/// </summary>
	public static void OnPayCompleteCallBack(bool SuccessOrFail)
	{
		if(sOnPayCompleted != null)
		{
			sOnPayCompleted(SuccessOrFail);
		}
	}
	
	
	public override void onPayFailDone()
    {
		OnPayCompleteCallBack(false);
    }
	
	/// <summary>
	/// On the consume done.
	/// </summary>
	/// <param name='data'>
	/// pid.
	/// </param>
	public override void onConsumeDone(string data)
	{
		// A null payload is ignored, and no completion callback fires for it.
		if(data != null)
		{
	        // data is parsed as the pay index, so non-numeric text makes int.Parse throw before
	        // anything is recorded.
	        int id = int.Parse(data);
			Service.instance.pay_success(Service.instance.f_getPay(id).id);
			///----刷新主界面的数据
			CTopRightWindow t= CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight) as CTopRightWindow;
			t.RefreshWindow();
			SoundManager.PlaySound("A7");
			
			OnPayCompleteCallBack(true);
		}
	}
	
	/// <summary>
	/// appActivedDone
	/// </summary>
	/// <param name='data'>
	/// pid.
	/// </param>
	public override void onAppActivedDone(string data)
	{		
	}
}
