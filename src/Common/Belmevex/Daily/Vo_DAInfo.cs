/*
 * UI copy of a sign-in entry, built by passing the entry and itself to GenricUtil.copy.
 */
using UnityEngine;

//给界面的签到信息
public class Vo_DAInfo : Vo_DA
{
	public Vo_DAInfo(Vo_DA va)
	{
		GenricUtil.copy<Vo_DA>(va, this);
	}
}
