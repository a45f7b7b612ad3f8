/*
 * Static wrappers that pass an event name and its arguments to AndriodFunc.call. Some events are
 * dropped first: rewards and purchases with amounts of zero or below, and uses of items whose id
 * contains "DJ_13".
 */
using UnityEngine;
using System;

public class TG_Analysisor_android
{
	public static void td_OnMission(string missionId, int status,string causeID)
	{
		AndriodFunc.call("td_OnMission",missionId,status,causeID);
	}

	public static void td_SendGender(string gender)
	{
		AndriodFunc.call("td_SendGender",gender);
	}

	public static void td_onReward(double virtualCurrencyAmount, string reason)
	{
		// An amount of 0 or below returns without any call.
		if(virtualCurrencyAmount>0)
		{
			AndriodFunc.call("td_onReward",virtualCurrencyAmount,reason);
		}
	}


	//购买
	public static void td_OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
	{
		// Same rule as td_onReward: a price of 0 or below sends nothing.
		if(priceInVirtualCurrency>0)
		{
			AndriodFunc.call("td_OnPurchase",item,itemNumber,priceInVirtualCurrency);
		}
	}
	//使用
	public static void td_OnUse(string item, int itemNumber)
	{
		// This is a substring test, so "DJ_13" and "DJ_130" are both skipped, and a null item
		// throws NullReferenceException.
		if(!item.Contains("DJ_13")){
			AndriodFunc.call("td_OnUse",item,itemNumber);
		}
	}

}
