/*
 * Displays one goddess entry. Init sets the name label from the goddess config, then the vo setter
 * sets the avatar sprite to ugId at its pixel-perfect size. SetSelectedUgID shows the selection
 * image only on the entry whose ugId matches.
 */
using UnityEngine;

public class CUGItem : MonoBehaviour
{
    public Vo_EntyUG m_voUG;                            //女神vo对象
    public GameObject m_SelectSprite;                   //选中图片
    public GameObject m_UnSelectSprite;                 //未解锁图片
    public UISprite m_UgSprite;                 //女神头像Sprite
    public UILabel name;
    public Vo_EntyUG vo
    {
        get
        {
            return m_voUG;
        }
        set
        {
            m_voUG = value;
            m_UgSprite.spriteName = m_voUG.ugId;
            m_UgSprite.MakePixelPerfect();

        }
    }

    public void Init(Vo_EntyUG theVo)
    {
        name.text = Service.instance.f_getGoddess(theVo.ugId).name;
        vo = theVo;
    }

    public void SetSelectedUgID(string strRoleID)
    {
        bool b = (strRoleID == m_voUG.ugId);
        m_SelectSprite.SetActive(b);
    }


    void SetUnLocked()
    {
        // This only turns the mark on and never hides it.
        if (Service.instance.p_getPlayerBasic().voPlayerInfo.currGoddessId == vo.ugId)
        {
            m_SelectSprite.SetActive(true);
        }
    }

}
