/*
 * Static pass-through asking Service whether revives have reached their limit.
 */
using UnityEngine;

public class Control_TemData {

	public Control_TemData ()
	{
		
		
	}

	//检查复活次数是否已达上限
	public static bool isResurrectionMax()
	{

		//检查复活次数是否已达上限
		return Service.instance.td_isResurrectionMax();
	}
}
