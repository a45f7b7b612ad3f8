/*
 * Shows one required item as its sprite and an owned/required count, taking the owned count from
 * the player's item table, or 0 when the item is absent.
 */
using System.Collections;
using UnityEngine;

public class CUGCollectItem_Icon : MonoBehaviour
{
    public UILabel number;
    public UISprite sp;
    public void init(Vo_EntyItem voitem)
    {
        Hashtable hashtable = Service.instance.ug_showGoddess().voPlayerInfo.ownItemsH;

        int currCount = hashtable.ContainsKey(voitem.itemId) ? (hashtable[voitem.itemId] as Vo_EntyItem).count : 0;

        number.text = string.Format("{0}/{1}", currCount, voitem.count);
        sp.spriteName = voitem.itemId;
    }
}
