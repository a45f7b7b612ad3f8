/*
 * Carries no behavior: its constructor, Start and Update are empty.
 */
using UnityEngine;

/// <summary>
/// 排行榜物品片
/// </summary>
public class Vo_ItemFlg : MonoBehaviour {

    public Vo_ItemFlg()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
