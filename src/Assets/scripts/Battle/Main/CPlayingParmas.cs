/*
 * Holds one run's server results: revive and settlement results replace the start result while
 * keeping its stage, and the collision result is held apart until a successful revive clears it.
 * Static fields outlive each instance.
 */
using System.Collections.Generic;

/// <summary>
/// 一局的参数: 开局与跑动中的数据、致死的碰撞、复活、结算、提交排名的结果、本局超越的玩家.
/// </summary>
public class CPlayingParmas
{
	//本局超越的人数(到常量表的数目时金币换成宝箱)
	public static int chaoYueNum;

	static bool ms_NeedRequestScore;

	Vo_CallBackChange m_VoChangeOnPlaying;
	Vo_CallBackChange m_VoChangeOnPlayerCollition;
	Vo_RR_Submited<Vo_TopData> m_VoSubmited;
	List<Vo_Top<Vo_TopData>> m_SurpassList = new List<Vo_Top<Vo_TopData>>();

	public Vo_CallBackChange mp_VoChangeOnPlaying { get { return m_VoChangeOnPlaying; } }
	public Vo_CallBackChange mp_VoChangeOnPlayerCollition { get { return m_VoChangeOnPlayerCollition; } }
	public Vo_RR_Submited<Vo_TopData> mp_VoSubmited { get { return m_VoSubmited; } }

	public CPlayingParmas()
	{
	}

	public CPlayingParmas(Vo_CallBackChange theVoOnStart)
	{
		m_VoChangeOnPlaying = theVoOnStart;
		// Only a run start resets chaoYueNum; the parameterless constructor leaves it as it was.
		chaoYueNum = 0;
	}

	/// <summary>
	/// 是否请玩家评分(上一局胜利后回到主界面时问一次).
	/// </summary>
	public static bool needRequestScore()
	{
		// Read-and-clear: after one won run, two calls give true, then false.
		bool need = ms_NeedRequestScore;
		ms_NeedRequestScore = false;
		return need;
	}

	public void OnPlayerCollision(Vo_CallBackChange theVo)
	{
		m_VoChangeOnPlayerCollition = theVo;
		// Overwrites the run's result only when the collision carries one and a run is active.
		if (null != theVo.result && null != m_VoChangeOnPlaying)
		{
			m_VoChangeOnPlaying.result = theVo.result;
		}
	}

	/// <summary>
	/// 用钻石复活: 结果(含错误)成为本局数据; 成功则带上复活保护等效果.
	/// </summary>
	public void OnPlayerRevive()
	{
		Vo_CallBackChange vo = Service.instance.td_resurrection();
		vo.stage = m_VoChangeOnPlaying.stage;
		m_VoChangeOnPlaying = vo;
		// A failed revive still becomes the run data, but the collision result and item effects
		// stay untouched.
		if (vo.error.Count > 0)
		{
			return;
		}
		m_VoChangeOnPlayerCollition = null;
		foreach (Vo_ItemEffect effect in vo.itemEffectChange)
		{
			PropertyController.Instance.ShowPropertyEffect(effect);
		}
	}

	public void OnSkipGuide()
	{
		Service.instance.n_skipNovice();
	}

	public void OnPlayOver(Vo_CallBackChange theVoSettlement)
	{
		theVoSettlement.stage = m_VoChangeOnPlaying.stage;
		m_VoChangeOnPlaying = theVoSettlement;
		ms_NeedRequestScore = theVoSettlement.result.victory;
	}

	public void SurpassListAddItem(Vo_Top<Vo_TopData> theTop)
	{
		// Contains uses equality, so an entry equal to one already listed is skipped.
		if (!m_SurpassList.Contains(theTop))
		{
			m_SurpassList.Add(theTop);
		}
	}

	public List<Vo_Top<Vo_TopData>> GetSurpassList()
	{
		// Returns the live list, not a copy.
		return m_SurpassList;
	}

	public void ClearSurpassList()
	{
		m_SurpassList.Clear();
	}

	public void SaveSubmitResult(Vo_RR_Submited<Vo_TopData> theResult)
	{
		m_VoSubmited = theResult;
	}

	/// <summary>
	/// 拥有的宝箱(DJ_7)数, 开宝箱免费的次数.
	/// </summary>
	public int HaveBoxCount()
	{
		Vo_EntyItem box = Service.instance.p_getPlayerInfo().voPlayerInfo.getOwnItem("DJ_7");
		// An unowned DJ_7 counts as zero.
		return null == box ? 0 : box.count;
	}
}
