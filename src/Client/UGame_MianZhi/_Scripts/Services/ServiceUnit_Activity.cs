/*
 * Reads activity config from Factory_Activity and hands out clones, either the whole list or one
 * entry by id.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServiceUnit_Activity : ServiceUnit_Base
{
	public ServiceUnit_Activity(ServiceArchive sa):base(sa)
	{		
	}

	public List<Vo_Activity> getActivitys()
	{
		// Stays null, not an empty list, when the config has no activities.
		List<Vo_Activity> list = null;
		List<Vo_Activity> orgin=Factory_Activity.instance.getActivitys();
		if(orgin.Count>0)
		{
			list=new List<Vo_Activity>();
			foreach(Vo_Activity Activity in orgin)
			{
				list.Add(Activity.cloneVo());
			}
		}
		return list;
	}
	
	public Vo_Activity getActivity (string id)
	{
		Vo_Activity Activity=Factory_Activity.instance.getActivity(id);
		if(Activity!=null)
			return Activity.cloneVo();
		return null;
	}
}
