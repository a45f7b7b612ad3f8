/*
 * Tracks progress on one task: the starting and current progress, a finish flag and a reward flag.
 */
using System;
[System.Serializable]
public class Vo_EntyTaskN : Vo_Base
{
    public string id;
    public float currProgress;
    public float progressOnStart;
    public bool reward;//false==deliveryed,true==undelivery
    public bool finish;

    public Vo_EntyTaskN()
        :base()
    { }

    public Vo_EntyTaskN(string t_id, float t_progressOnStart, float t_currProgress)
    {
        id = t_id;
        progressOnStart = t_progressOnStart;
        currProgress = t_currProgress;
        reward = false;
        finish = false;
    }
    /// <summary>
    /// Zeroes both progress values and clears both flags but keeps id, so the same entry can be
    /// reused for a new round.
    /// </summary>
    public void resetVo()
    {
        progressOnStart = 0;
        currProgress = 0;
        reward = false;
        finish=false;
    }
    /// <summary>
    /// Vo_Player.cloneVo calls this to copy each task entry into the cloned player's list.
    /// </summary>
    public Vo_EntyTaskN cloneVo()
    {
        Vo_EntyTaskN voETN = new Vo_EntyTaskN();
        DevTools.copy(this, voETN);
        return voETN;
    }

    public override Vo_Base clone() { return cloneVo(); }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
