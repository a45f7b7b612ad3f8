/*
 * Fills a grid with one CChooseLvItem per owned, visible stage of the player, rebuilding the list
 * each time the window opens. A coroutine spreads creation over frames and repositions the grid
 * once all items exist.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CChooseLevelWindow : CWindow
{
    public CChooseLvItem m_ItemPrefab;
    public UIGrid m_Grid;
    private List<CChooseLvItem> m_ItemList = new List<CChooseLvItem>();

    public static int currStage = 1;

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        StartCoroutine(initData());
        return true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        return true;
    }


    public IEnumerator initData()
    {
        ClearItemList();
        // Destroy is deferred to the end of the frame, so waiting one frame lets the old items
        // disappear before new ones are added.
        yield return null;
        Vo_CallBackList _pVo = Service.instance.p_getPlayerInfo();
        int nLen = _pVo.voPlayerInfo.ownStages.Count;
        for(int i = 0; i < nLen; i++)
        {
            Vo_Stage vo_s = Service.instance.f_getStage(_pVo.voPlayerInfo.ownStages[i].stageId );
            // Stages that f_getStage cannot find, or that are marked hide, get no item.
            if (vo_s != null && !vo_s.hide)
            {	
                GameObject _go = NGUITools.AddChild (m_Grid.gameObject, m_ItemPrefab.gameObject);
                CChooseLvItem _item = _go.GetComponent<CChooseLvItem>();
                // Each item also receives recentStage, the player's most recent stage.
                _item.InitData(_pVo.voPlayerInfo.ownStages[i], _pVo.voPlayerInfo.recentStage);
                m_ItemList.Add(_item);
                // Adds one item per frame, so ten visible stages take ten frames before the grid
                // is repositioned.
                yield return null;
            }
        }
	    m_Grid.repositionNow = true;
    }

    private void ClearItemList()
    {
		int len = m_ItemList.Count; 
		foreach(CChooseLvItem item in m_ItemList)
        {
            // Destroys the whole GameObject, not only the component, and the list is then emptied
            // so the next build starts from zero.
            Destroy(item.gameObject);
        }
        m_ItemList.Clear();
    }
}
