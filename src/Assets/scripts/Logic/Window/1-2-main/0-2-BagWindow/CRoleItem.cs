/**
 * 对应角色界面上的角色item
 * 
 * */

using UnityEngine;

/// <summary>
/// One role entry in the role list. CRoleInfoWindow creates it, calls Init, and later drives its
/// selection image through SetSelectedRoleID.
/// </summary>
public class CRoleItem : MonoBehaviour
{
    public Vo_EntyRole m_voRole;                   //角色vo对象
    public UISprite m_SelectSprite;                //选中图片
    public UISprite m_RoleSprite;                  //角色头像Sprite
    public UISprite m_UnSelectSprite;              //未解锁图片
    public CRoleInfoWindow m_RoleWindow;
    public UILabel name;
    public Vo_EntyRole vo
    {
        get
        {
            return m_voRole;
        }
        set
        {
            m_voRole = value;

            // Assigning vo re-applies the locked state, so when UpdateView replaces vo after a
            // purchase, the entry's lock overlay updates.
            SetUnLocked(m_voRole.isCanSelect());

            m_RoleSprite.spriteName = m_voRole.roleId;
            m_RoleSprite.MakePixelPerfect();
        }
    }


    public void Init(Vo_EntyRole theVo)
    {
        m_SelectSprite.gameObject.SetActive(false);
        m_UnSelectSprite.gameObject.SetActive(false);
        vo = theVo;
        Vo_Role tmp = Service.instance.f_getRole(vo.roleId);
		name.text = tmp.name;
    }

    public void SetSelectedRoleID(string strRoleID)
    {
        // Locked entries never show the selection mark and never change the player model.
        if (!m_voRole.isCanSelect())
        {
            return;
        }
        bool b = (strRoleID == m_voRole.roleId);
        m_SelectSprite.gameObject.SetActive(b);
        // Only the matching entry calls ChangeModel; the other entries just hide their mark.
        if (b) { PlayerModifier.Instance.ChangeModel(m_voRole.roleId); }
    }

    void SetUnLocked(bool unLocked)
    {
        m_UnSelectSprite.gameObject.SetActive(!unLocked);
        if (!unLocked)
        {
            m_SelectSprite.gameObject.SetActive(false);
        }
    }

}
