/*
 * Holds an item effect built as a field-by-field copy of a Vo_Item.
 */
using System;
[System.Serializable]
public class Vo_ItemEffect : Vo_Item
{
    public Vo_ItemEffect()
        : base()
    { }
    /// <summary>
    /// gold is copied through its property, so the value is read with GetVal and stored again with
    /// SetVal rather than copied raw.
    /// </summary>
    public Vo_ItemEffect(Vo_Item vo)
    {
        actionTime = vo.actionTime;
        count = vo.count;
        des = vo.des;
        force = vo.force;
        forceMax = vo.forceMax;
        id = vo.id;
        itemName = vo.itemName;
        scores = vo.scores;
        gold = vo.gold;
        speed = vo.speed;
        X = vo.X;
        Y = vo.Y;
        Z = vo.Z;
        scoreBonus = vo.scoreBonus;
        batterReachedT = vo.batterReachedT;
        increaseBatter = vo.increaseBatter;
        increaseTimes = vo.increaseTimes;
    }
}
