/*
 * Fills the vehicle info panel from the static data (Vo_Vehicles) and the player's owned entry
 * (Vo_EntyVehicles): name, description, stars, three stat rows with progress bars, and a level
 * display. The protected virtual steps let a subclass change one part, and getLv chooses which
 * level the stats are computed for.
 */
using UnityEngine;

public class vehicleInfoView : MonoBehaviour
{
    #region 数据
    public UILabel m_VehicleName;
    public UILabel m_VehicleDes;
    public GameObject[] stars;
    public CUIButton maxLevel;
    public CUIButton curLevel;
    public UISlider slider_CurLevel;
    public UILabel[] m_BaseInfoVals = new UILabel[3];
    public CProgressBar[] m_ProgressBars = new CProgressBar[3];
    #endregion

    #region 界面设置

    public void SetInfo(Vo_Vehicles vBaseInfo, Vo_EntyVehicles vo_Enty)
    {
        string template = StrLoader.instance.getString("CarrierWindow_S1");

        // Fetched on every call to get uiData, whose vehicle_forceMax scales the force bar.
        Vo_CallBackList callbackList = Service.instance.v_seatDriving();

        Vo_UIData uiData = callbackList.uiData;

        int lv = getLv(vo_Enty);

        setInfo(vBaseInfo, template, uiData, lv);
        setTxts(vBaseInfo);
        setStars(vBaseInfo);
        setLv(vBaseInfo, vo_Enty);
    }

    protected virtual int getLv(Vo_EntyVehicles vo_Enty)
    {
        int lv = vo_Enty.level;

        return lv;
    }

    protected virtual void setInfo(Vo_Vehicles vBaseInfo, string template, Vo_UIData ud, int lv)
    {
        // Bonuses arrive as fractions and are shown as percentages through the template: 0.25
        // becomes 25.
        float percentageDamage = vBaseInfo.get_c_totalBonusProps(lv) * 100;

        float percentageGoldbonus = vBaseInfo.get_c_totalGoldBonus(lv) * 100;

        m_BaseInfoVals[0].text = string.Format("+{0}", vBaseInfo.get_c_totalForce(lv));
        m_BaseInfoVals[1].text = string.Format(template, percentageDamage);
        m_BaseInfoVals[2].text = string.Format(template, percentageGoldbonus);

        // Only the force bar is scaled: 300 force with a max of 1000 gives 0.3. The two bonus bars
        // take the fraction directly.
        m_ProgressBars[0].SetProgessValue((float)vBaseInfo.get_c_totalForce(lv) / (float)ud.vehicle_forceMax);
        m_ProgressBars[1].SetProgessValue(vBaseInfo.get_c_totalBonusProps(lv));
        m_ProgressBars[2].SetProgessValue(vBaseInfo.get_c_totalGoldBonus(lv));
    }

    protected virtual void setLv(Vo_Vehicles vBaseInfo, Vo_EntyVehicles vo_Enty)
    {
        maxLevel.gameObject.SetActive(!vo_Enty.unlock);
        curLevel.gameObject.SetActive(vo_Enty.unlock);

        // An owned vehicle shows level/max and a slider: level 4 of 10 gives "4/10" and 0.4.
        // Otherwise only the max level is shown, after a loaded label.
        if (vo_Enty.unlock)
        {
            curLevel.m_Label.text = vo_Enty.level.ToString() + "/" + vBaseInfo.maxLevel.ToString();
            slider_CurLevel.sliderValue = (float)vo_Enty.level / (float)vBaseInfo.maxLevel;
        }
        else
        {
            maxLevel.m_Label.text = StrLoader.instance.getString("CarrierWindow_S5") + vBaseInfo.maxLevel.ToString();
        }
    }

    protected virtual void setTxts(Vo_Vehicles vBaseInfo)
    {
        m_VehicleName.text = vBaseInfo.name;
        m_VehicleDes.text = vBaseInfo.des;
    }

    protected virtual void setStars(Vo_Vehicles vBaseInfo)
    {
        // star must not exceed stars.Length; the remaining stars are hidden, so a previous
        // vehicle's stars don't linger.
        for (int i = 0; i < vBaseInfo.star; i++)
        {
            stars[i].SetActive(true);
        }

        for (int i = vBaseInfo.star; i < stars.Length; i++)
        {
            stars[i].SetActive(false);
        }
    }

    #endregion
}
