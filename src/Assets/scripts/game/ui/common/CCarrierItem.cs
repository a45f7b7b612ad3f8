/*
 * One vehicle entry in a selection list, with an icon, a name, a focus marker and selected and
 * unselected markers. Assigning vo decides availability from isCanUse and sets the icon.
 * UpdateItemInfo resets the markers before that assignment and then fetches the name.
 * SetSelectedCarrerID marks the entry as chosen.
 */
using UnityEngine;

public class CCarrierItem : MonoBehaviour
{
    private Vo_EntyVehicles m_voVehicles;
    public UISprite carrierIcon; 
    public UILabel txt_name;   
    public GameObject SelectedIcon;
    public GameObject UnSelectedIcon;
    public GameObject focusIcon;

    private bool m_UnLocked ; 
    public Vo_EntyVehicles vo
    {
        set
        {
            m_voVehicles = value;
            this.SetUnLocked(m_voVehicles.isCanUse());
            carrierIcon.spriteName = vo.id;
            carrierIcon.MakePixelPerfect();
        }
        get
        {
            return this.m_voVehicles;
        }
    }

    public void UpdateItemInfo(Vo_EntyVehicles ev)
    {
        // Both markers go off first; the vo setter then turns the unselected marker back on, but
        // only for a usable vehicle.
        SelectedIcon.gameObject.SetActive(false);
        UnSelectedIcon.gameObject.SetActive(false);
        vo = ev;
        
        // 加载列表数据
        Vo_Vehicles vehicle = Service.instance.f_getVehicle(ev.id);
        txt_name.text = vehicle.name;
    }

    public void SetFocused(bool isFocused){
        focusIcon.SetActive(isFocused);
    }

    public void SetSelectedCarrerID(string strVehicleID)
    {
        // 不可使用的状态，不能使用
        if( !this.m_voVehicles.isCanUse() ){
            return;
        }
        bool isSelectedItem = (strVehicleID == this.m_voVehicles.id);
        SelectedIcon.gameObject.SetActive(isSelectedItem);
    }

    private void SetUnLocked(bool unLocked){
        UnSelectedIcon.gameObject.SetActive(unLocked);
        if (!unLocked)
        {
            SelectedIcon.gameObject.SetActive(false);
        }
    }
}
