/*
 * Describes an item with a position from Vo_Vector3 plus count, force, score, gold, speed and
 * bonus values.
 */
using System;
[System.Serializable]
public class Vo_Item : Vo_Vector3
{
    public string itemName;
    public int count;
    public string des;
    public int force;
    public int forceMax;
    public int scores;
    public int actionTime;
	/// <summary>
	/// Stores the Cxor.SetVal result; read and write it through gold, and copy it raw in clones as
	/// cloneVo does.
	/// </summary>
	private int gold_;
    public float speed;
    public float scoreBonus;
    public int batterReachedT;
    public int increaseBatter;
    public float increaseTimes;

    public int gold
    {
        get { return Cxor.GetVal(gold_); }
        set { gold_ = Cxor.SetVal(value); }
    }
    public Vo_Item()
        : base()
    { }

    public Vo_Item cloneVo()
    {
        Vo_Item vo = new Vo_Item();
        DevTools.copy(this, vo);
        vo.gold_ = gold_;
        return vo;
    }
    /// <summary>
    /// Only count is filled from the entry, read through Cxor.GetVal; every other field keeps its
    /// current value.
    /// </summary>
    public void fillVo_Item(Vo_EntyItem vo)
    {
        count = Cxor.GetVal(vo.count);
    }
}
