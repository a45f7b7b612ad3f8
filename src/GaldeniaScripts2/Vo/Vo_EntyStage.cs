/*
 * Stores the player's record for one stage: unlock flag, best scores, stars, batterMax, best
 * distance and play count.
 */
using System;
[System.Serializable]
public class Vo_EntyStage : Vo_Base
{
    public string stageId;
    public bool unlock;
    public float scoreMax_sec;
    public float scoreMax;
    public int star;
    public int batterMax;
    public float distanceMax;
	public int playTimes;

    /// <summary>
    /// Starts a stage locked with zeroed records; scoreMax_sec is left at its default of zero.
    /// </summary>
    public Vo_EntyStage(string stage_Id)
    {
        stageId = stage_Id;
        unlock = false;
        scoreMax = 0;
        star = 0;
        batterMax = 0;
        distanceMax = 0;
        playTimes = 0;
    }

    public Vo_EntyStage()
        :base()
    { }
    public Vo_EntyStage cloneVo()
    {
        Vo_EntyStage voES = new Vo_EntyStage();
        DevTools.copy(this, voES);
        return voES;
    }

    public override Vo_Base clone() { return cloneVo(); }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
