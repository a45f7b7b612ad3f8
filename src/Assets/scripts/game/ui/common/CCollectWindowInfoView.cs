/*
 * Shows a goddess's stats and required items in the collection window. SetInfo writes the
 * duration, the force and two bonus values, scales three progress bars and rebuilds the item icon
 * grid. The force bar is divided by goddess_forceMax from the service's UI data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CCollectWindowInfoView : MonoBehaviour
{

    public UIGrid grid_icon;

    public GameObject prefab_collectItem_icon;

    public UILabel wuDi;
    public UILabel[] m_BaseInfoVals = new UILabel[3];
    public CProgressBar[] m_ProgressBars = new CProgressBar[3];

    private List<GameObject> listObj = new List<GameObject>();

    public void SetInfo(Vo_Goddess vBaseInfo)
    {
        // An actionTime of 8 shows as "8S".
        wuDi.text = string.Format("{0}S", vBaseInfo.actionTime);

        String numberFrm = StrLoader.instance.getString("CollectionWindow_S6");
        Vo_CallBackList voCallBack = Service.instance.v_seatDriving();
        Vo_UIData vUiData = voCallBack.uiData;
        // propsBonus  最大值，暂定为 100
        float _fPropsMax = vBaseInfo.propsBonus;  
        float _fGoldMax = vBaseInfo.goldBonus; 
        // A bonus of exactly 1.0 is replaced by 100 for the text only; the progress bars below
        // still get the raw bonus.
        if( _fPropsMax == 1.0f ){
            _fPropsMax = 100.0f;
        }
        if( _fGoldMax == 1.0f ){
            _fGoldMax = 100.0f;
        }

        m_BaseInfoVals[0].text = string.Format("+{0}", vBaseInfo.force.ToString());
        // The text gets the bonus times 100, so a bonus of 0.25 reaches the format as 25.
        m_BaseInfoVals[1].text = string.Format(numberFrm,_fPropsMax * 100.00f);
        m_BaseInfoVals[2].text = string.Format(numberFrm,_fGoldMax * 100.00f);
        // The float cast makes the ratio fractional: force 30 with a maximum of 120 gives 0.25.
        m_ProgressBars[0].SetProgessValue((float)vBaseInfo.force / vUiData.goddess_forceMax);
        m_ProgressBars[1].SetProgessValue(vBaseInfo.propsBonus);
        m_ProgressBars[2].SetProgessValue(vBaseInfo.goldBonus);
        setItemIconList(vBaseInfo.itemsCondition);
    }

    public void setItemIconList(List<Vo_EntyItem> list)
    {
        // Icons from the last call are cleared first, and the grid is asked to reposition after
        // the new children are added.
        NGUIToolsExt.clearList(listObj);
        for (int i = 0; i < list.Count; i++)
        {
            Vo_EntyItem entyItem = list[i];
            GameObject go = NGUITools.AddChild(grid_icon.gameObject, prefab_collectItem_icon);
            go.GetComponent<CUGCollectItem_Icon>().init(entyItem);
            listObj.Add(go);
            go = null;                 
        }
        grid_icon.repositionNow = true;
    }
}
