/*
 * Returns copies of the novice reward list from Factory_NoviceReward, cloned one by one so callers
 * can change them without touching the config data.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServiceUnit_NoviceReward : ServiceUnit_Base
{
		public ServiceUnit_NoviceReward (ServiceArchive sa):base(sa)
		{		
		}
		
		
		public List<Vo_Reward> getNoviceRewards ()
		{
				List<Vo_Reward> origin = Factory_NoviceReward.instance.getNoviceRewards ();
				List<Vo_Reward> vos = new List<Vo_Reward> ();
				foreach (Vo_Reward v in origin) {
						vos.Add (v.cloneVo ());
				}
				return vos;
		}

}
