/*
 * Serves resurrection config from Factory_Resurrection as clones: one entry looked up by times, or
 * a copy of the whole list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServiceUnit_Resurrection : ServiceUnit_Base
{
	public ServiceUnit_Resurrection (ServiceArchive sa):base(sa)
	{		
	}
	
	public Vo_Resurrection getResurrection(int times){
		// Null when the factory has no entry for times.
		Vo_Resurrection resurrection=Factory_Resurrection.instance.getResurrection(times);
		if(resurrection!=null)
			return resurrection.cloneVo();
		return null;
	}

	public List<Vo_Resurrection> getResurrections(){
		List<Vo_Resurrection> list=new List<Vo_Resurrection>();
		
		foreach(Vo_Resurrection a in Factory_Resurrection.instance.getResurrections()){
			list.Add(a.cloneVo());
		}
		
		return list;
	}
}
