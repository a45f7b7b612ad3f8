/*
 * Reads lucky-wheel entries from Factory_TurnTableP and draws random outcomes from them. It can
 * give a hit or miss for a given spin count, or an award type weighted by every entry's
 * probability.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServiceUnit_TurnTable : ServiceUnit_Base {
	
	///=====================[ Construction Method ]===============================================
	public ServiceUnit_TurnTable(ServiceArchive sa) : base(sa) {
	}
	
	///-------------------------------------------------------------------------------------
	
	///---依据给定的次数，提供一个幸运大转盘的信息
	public Vo_TurnTableP getTurnTableP(int times) {
		// Entries are keyed by the spin count as a string; a missing key gives null.
		Vo_TurnTableP vo = Factory_TurnTableP.instance.getTurnTable(times+"");
		if(vo == null)
			return null;
		Vo_TurnTableP vo1 = vo.cloneVo();
		return vo1;
	}
	
	///---送出一个指定概率的结果，真为中，假为不中---
	public bool getAwardByP(int times) {
		Vo_TurnTableP vo = Factory_TurnTableP.instance.getTurnTable(times+"");
		// probability is scaled to a whole percent and truncated, e.g. 0.255 gives 25, before prob
		// is asked.
		int pro = (int)(vo.probability * 100);
		return RamdonFactory.instance().prob(pro);
	}
	
	///---获取玛法转盘的奖励发放类型---
	public string getAwardType() {
		string type = "1";
		List<Vo_TurnTableP> ls = Factory_TurnTableP.instance.getTurnTables();
		float total = 0;
		foreach(Vo_TurnTableP vo in ls) {
			total += vo.probability;
		}
		
		float curp = 0;
		float ran = RamdonFactory.instance().getRandom_f(total);
		
		foreach(Vo_TurnTableP vo in ls) {
			curp += vo.probability;
			// Weighted pick against running sums: with probabilities 0.2 and 0.3, a draw of 0.35
			// passes 0.2 and falls under 0.5, so the second entry's awards is returned. If no sum
			// is passed, "1" stays.
			if(ran < curp) {
				type = vo.awards;
				break;
			}
		}
		Logcat.Log("Ramdon:" + ran + "=====No:" + type);
		return type;
	}
}
