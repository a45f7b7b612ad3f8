/*
 * Base for the service units. Each unit keeps the ServiceArchive and the shared live player it
 * returns, so a change made by one unit is seen by the others and is saved through savePlayer.
 */
using UnityEngine;

public class ServiceUnit_Base
{
	protected Vo_Player player;
	protected ServiceArchive serviceArchive;
	public ServiceUnit_Base (ServiceArchive sa)
	{
		serviceArchive = sa;
		player = sa.getPayer ();
	}

	#region 布谷鸟的呼唤相关
	protected static string p_playStage = "p_playStage";
	protected virtual void init ()
	{

	}
	
	//得到并设置角色Stage
	public string getRPlayerStage ()
	{
		if (PlayerPrefs.HasKey (p_playStage)) {
			return PlayerPrefs.GetString (p_playStage);	
		}
		// "-1" means no stage has been stored.
		return "-1";
	}
	
	public void setPlayerRStage (string stage)
	{
		PlayerPrefs.SetString (p_playStage, stage);	
	}
	
	private static int sgd_gold = 0;
	public int addSGDGold(int addGold){
		return 0;
	}
	
	public int resetSGDGold(){
		sgd_gold=0;
		return sgd_gold;
	}
	
	#endregion
}
