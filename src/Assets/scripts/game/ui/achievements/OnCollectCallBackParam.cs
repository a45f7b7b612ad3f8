/*
 * Holds what an item-collect effect needs: the changed attribute, the service result, the tween's
 * start and end positions, and the icon sprite. The sprite comes from a fixed item-id table filled
 * in the constructor, with a default for ids the table does not list.
 */
using UnityEngine;
using System.Collections;

public class OnCollectCallBackParam : MonoBehaviour {

    public enumChangedAttribute m_ChangedAttribute;
    public Vo_CallBackChange m_Vo;
    public CPlayingWindow m_Window;
    public TweenTransform m_TweenTrans;
    public UISprite m_IconSprite;

    //道具ID和所对应的Icon中图集的名字的Hashtable。
    //注意，是Icon中图集的名字，*不是*ID！
    private Hashtable id2SpriteName = new Hashtable();
    private Hashtable id2SoundID = new Hashtable();

    public OnCollectCallBackParam()
    {
        // DJ_5 and DJ_2 map to an empty sprite name instead of falling through to the default.
        id2SpriteName.Add("DJ_5", string.Empty);
        id2SpriteName.Add("DJ_2", string.Empty);
        id2SpriteName.Add("DJ_1", "jixie");
        id2SpriteName.Add("DJ_8", "DJ_8");
        id2SpriteName.Add("DJ_9", "DJ_9");
        id2SpriteName.Add("DJ_10", "DJ_10");
        id2SpriteName.Add("DJ_11", "DJ_11");
        id2SpriteName.Add("DJ_12", "DJ_12");
        id2SpriteName.Add("DJ_15", "DJ_15");
    }
    /// <summary>
    /// 道具获得的时候，使用的参数，注意转菊花这个值可以为空。
    /// </summary>
    public void SetParam(enumChangedAttribute changedAttribute, Vo_CallBackChange theVo, CPlayingWindow playingWindow, Vector3 posFrom, Vector3 posTo, string itemID)
    {
        m_ChangedAttribute = changedAttribute;
        m_Vo = theVo;

        m_TweenTrans.from.position = posFrom;
        m_TweenTrans.to.position = posTo;

        m_IconSprite.spriteName = GetSpriteNameByItemID(itemID);
    }

    /// <summary>
    /// For example, "DJ_1" returns "jixie", while an id not in the table, such as "DJ_3", returns
    /// "star_xiao".
    /// </summary>
    public string GetSpriteNameByItemID(string itemID)
    {
        if (id2SpriteName.ContainsKey(itemID))
        {
            string name = id2SpriteName[itemID].ToString();
            return name;
        }
        return "star_xiao";
    }

}
