/*
 * Looks up one novice trigger by id in Factory_NoviceTrigger and returns a clone, or null when the
 * id is not found.
 */
using UnityEngine;

public class ServiceUnit_NoviceTrigger : ServiceUnit_Base
{
	public ServiceUnit_NoviceTrigger (ServiceArchive sa):base(sa)
	{		
	}
	
	public Vo_NoviceTrigger getNoviceTrigger(string nt_id){
		Vo_NoviceTrigger noviceTrigger=Factory_NoviceTrigger.instance.getNoviceTrigger(nt_id);
		if(noviceTrigger!=null)
			return noviceTrigger.cloneVo();
		return null;
	}
}
