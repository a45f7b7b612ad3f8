/*
 * Hands out cloned social and score reward data from their factories and records in PlayerPrefs
 * whether the score reward was claimed.
 */
using System.Collections.Generic;
using UnityEngine;

public class SreviceUnit_SocialReward : ServiceUnit_Base {
	
	private const string KEY_SCORE_REWARD = "key_score_reward";
	
	///=====================[ Construction Method ]===============================================
	public SreviceUnit_SocialReward(ServiceArchive sa) : base(sa) {
		
	}
	
	///---获取单个社交平台的奖励
	public Vo_SocialRewards getSocialReward(string type, string platform) {
		Vo_SocialRewards vo = Factory_SocialRewards.instance.getSocialReward(type, platform);
		if(vo != null)
			return vo.cloneVo();
		
		return null;
	}
	///---获取分数奖励列表---
	public List<Vo_Reward> getScoreRewards() {
		List<Vo_Reward> rePo = Factory_ScoreReward.instance.getList();
		
		List<Vo_Reward> rePoClone = new List<Vo_Reward>();
		foreach(Vo_Reward vo in rePo) {
			rePoClone.Add(vo.cloneVo());
		}
		
		return rePoClone;
	}
	
	///---是否已经领取过分享奖励---
	public bool hadScoreReward() {
		// Only the key's presence matters; once recordScoreReward stores it, with the key itself
		// as the value, this returns true.
		return PlayerPrefs.HasKey(KEY_SCORE_REWARD);
	}
	
	///---记录已经领取过的分享奖励---
	public void recordScoreReward() {
		PlayerPrefs.SetString(KEY_SCORE_REWARD, KEY_SCORE_REWARD);
	}
}
