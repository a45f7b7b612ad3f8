/*
 * Sorts the Factory_Pay list for an item id in place with GameSort.sort_pay and returns that same
 * list, or null.
 */
using System.Collections.Generic;
using UnityEngine;

//充值服务
public class ServiceUnit_Pay : ServiceUnit_Base
{
	public ServiceUnit_Pay (ServiceArchive sa):base(sa)
	{		
	}

	public List<Vo_Pay> getListByItemId(string itemId){
		List<Vo_Pay> payList=Factory_Pay.instance.getListByItemId(itemId);
		
		if(payList!=null){
			//将充值项目排序
			payList.Sort(GameSort.sort_pay);
			return payList;
		}
		return null;
	} 

}
