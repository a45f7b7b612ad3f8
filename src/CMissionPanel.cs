/*
 * Fills a fixed set of task rows from the player's task list. Row i gets task i, and rows past the
 * list's count get null, which shows their empty view.
 */
using UnityEngine;
using System.Collections.Generic;

public class CMissionPanel : MonoBehaviour {
    public CMissionPanelItem[] m_Items;
    public void SetData()
    {
        SetData(Service.instance.p_getPlayerInfo().voPlayerInfo.ownTaskN);
    }

    private void SetData( List<Vo_TaskN> data )
    {
        int lLen = m_Items.Length;
        int lDataLen = data.Count ;
        for (int i = 0; i < lLen; i++)
        {
            if (i < lDataLen)
                m_Items[i].initData(data[i]);
            else
                m_Items[i].initData(null);
        }
    }
}
