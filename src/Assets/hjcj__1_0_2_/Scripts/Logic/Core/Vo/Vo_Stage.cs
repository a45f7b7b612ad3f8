/*
 * Stage settings held as plain fields: ids and names, three float values for nitialSpeed,
 * maximumSpeed and accelerationTime, scoreInGrid, score2Star1 to score2Star3, a hide flag and
 * NPC_Id. cloneVo returns a field copy made through DevTools.copy.
 */
using System;
[System.Serializable]
public class Vo_Stage : Vo_Base
{
    public string stageId;

    public string stageType;

    public string stageName;

    public float nitialSpeed;

    public float maximumSpeed;

    public float accelerationTime;

    public float scoreInGrid;

    public int score2Star1;

    public int score2Star2;

    public int score2Star3;

    public bool hide;

    public string NPC_Id;

    public Vo_Stage()
    {
    }

    public Vo_Stage cloneVo()
    {
        Vo_Stage vo = new Vo_Stage();
        DevTools.copy(this, vo);
        return vo;
    }

    public override Vo_Base clone()
    {
        throw new Exception("clone()未设置......");
    }
    public override Vo_Base clone2Info()
    {
        throw new Exception("clone2Info()未设置......");
    }
}
