/*
 * One goddess entry in the collection list. initData looks up the goddess by id for its name,
 * description, head icon and required items. It also computes how many exchanges the owned items
 * allow, from the owned-item table it is given. That table, keyed by item id with Vo_EntyItem
 * values, is kept for setItemIconList, which shows owned against required counts per item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 收集女神预制体
/// </summary>
public class CCollectItem : MonoBehaviour
{
    public GameObject helpCount;
    public GameObject lockObj;
    public UILabel name;
    public UILabel des;
    public UISprite headIcon;
    public GameObject[] itemIconList;
    //记录下实体
    public Vo_EntyUG voUG;
    /// <summary>
    /// Maps item id to the owned Vo_EntyItem; initData sets it, and setItemIconList reads it.
    /// </summary>
    private Hashtable ownItemsH;

    public Transform m_SelectedImg;
    private string countFormat = "{0}/{1}";

    // Use this for initialization
    private void Start()
    {

    }

    public void setSelected(bool tf)
    {
        m_SelectedImg.gameObject.SetActive(tf);
    }

    public void initData(Vo_EntyUG vo, Hashtable ownItemsH)
    {
        voUG = vo;
        this.ownItemsH = ownItemsH;
        setHelpCountActive(true);
        setLockObjActive(false);
        Vo_Goddess vo_gd = Service.instance.f_getGoddess(vo.ugId);
        setName(vo_gd.name);
        setDes(vo_gd.des);
        setHeadIcon(vo.ugId);
        setHelpCount(vo.exchangeUseTimes(ownItemsH, vo_gd.itemsCondition));
        //设置被选标志
        Vo_PlayerInfo playerInfo = Service.instance.p_getPlayerInfo().voPlayerInfo;
        // This only turns the marker on; an entry that is not the current goddess keeps whatever
        // marker state it had before.
        if (vo.ugId.Equals(playerInfo.currGoddessId))
        {
            setSelected(true);
        }

        setItemIconList(vo_gd.itemsCondition);
    }

    /// <summary>
    /// 设置能帮几次忙了
    /// </summary>
    /// <param name="count"></param>
    private void setHelpCount(int count)
    {
        helpCount.GetComponentInChildren<UILabel>().text = count.ToString();
    }

    public void setHelpCountActive(bool active)
    {
        helpCount.SetActive(active);
    }

    public void setLockObjActive(bool active)
    {
    }

    public void setName(string tx)
    {
        name.text = tx;
    }

    public void setDes(string tx)
    {
        des.text = tx;
    }

    public void setHeadIcon(string id)
    {
        headIcon.spriteName = id;
        headIcon.MakePixelPerfect();
    }

    public void setItemIconList(List<Vo_EntyItem> list)
    {
        foreach (GameObject o in itemIconList)
        {
            o.SetActive(false);
        }
        // Slots are hidden first, then required item i fills slot i. An item missing from the
        // owned table counts as zero, so 0 owned of 5 needed reads "0/5".
        for (int i = 0; i < list.Count; i++)
        {
            itemIconList[i].SetActive(true);
            Vo_EntyItem entyItem = list[i];
            Transform tr = itemIconList[i].transform;
            int ownCount = ownItemsH.ContainsKey(entyItem.itemId) ? (ownItemsH[entyItem.itemId] as Vo_EntyItem).count : 0;
            tr.transform.FindChild("number").GetComponent<UILabel>().text = string.Format(countFormat, ownCount, entyItem.count);

            tr.transform.FindChild("Sprite(item)").GetComponent<UISprite>().spriteName = entyItem.itemId;
        }
    }
}
