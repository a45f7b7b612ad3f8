/**
 * 角色界面的Lv模式
 * 
 */
using UnityEngine;

public class CRoleLvView : MonoBehaviour
{
    public UILabel m_RoleChengHao;                // 角色称号
    public UILabel m_RoleName;                    // 角色称号名字

    public UILabel m_RoleName2;
    public GameObject yiMai;
    public GameObject weiMai;
    public CUIButton maxLevel;
    public CUIButton curLevel;
    public UISlider slider_level;
    public UILabel lb_Level;
    public UILabel zhuDongSkillName;
    public UILabel beiDongSkillName;
    public UILabel beiDongSkillJianJie;
    public UISprite beiDongSkillIcon;
    public GameObject twoSkill;
    public GameObject oneSkill;

    Color color = new Color(200 / 255f, 200 / 255f, 200 / 255f);
    public UILabel[] m_BaseInfoVals = new UILabel[3];                // 角色属性值Label 0:装备加成 ；1：分数加成；2：攻击力加成
    public CProgressBar[] m_ProgressBars = new CProgressBar[3];      // 角色属性进度条进度条 0：力量 1：道具 2：分数

    /// <summary>
    /// Fills the stats panel for one role by adding the role's base values to its current level's
    /// values, then sets the ownership widgets, the level progress and the skill area.
    /// </summary>
    public void SetInfo(Vo_LevelConfig vLevel, Vo_Role vBaseInfo, Vo_EntyRole erVo)
    {
        string desTemp = StrLoader.instance.getString("RoleInfo_S9");

        Vo_CallBackList vcbl = Service.instance.v_seatDriving();
        Vo_UIData vUIData = vcbl.uiData;

        // Example: propsBonus 0.05 from the role plus 0.10 from the level gives a propPerc of 15,
        // which is formatted into RoleInfo_S9, while bar 1 receives the raw 0.15.
        float propPerc = (vBaseInfo.propsBonus + vLevel.propsBonus) * 100;
        float scorePerc = (vBaseInfo.scoreBonus + vLevel.scoreBonus) * 100;
        // Label 0 shows the score bonus, label 1 the props bonus and label 2 the summed force.
        m_BaseInfoVals[2].text = string.Format("+{0}", vBaseInfo.force + vLevel.force);
        m_BaseInfoVals[1].text = string.Format(desTemp, propPerc);
        m_BaseInfoVals[0].text = string.Format(desTemp, scorePerc);
        // Force is divided by role_forceMax from the service UI data as a float. For example, a
        // force of 30 + 20 with a role_forceMax of 200 gives 0.25.
        m_ProgressBars[2].SetProgessValue((vBaseInfo.force + vLevel.force) / (float)vUIData.role_forceMax);
        m_ProgressBars[1].SetProgessValue(vBaseInfo.propsBonus + vLevel.propsBonus);   //基础角色属性 + 等级对应属性
        m_ProgressBars[0].SetProgessValue(vBaseInfo.scoreBonus + vLevel.scoreBonus);

        m_RoleChengHao.text = vLevel.name;
        m_RoleName.text = vBaseInfo.name;
        m_RoleName2.text = vBaseInfo.name;


        bool isOwned = erVo.unlock;
        weiMai.SetActive(!isOwned);
        yiMai.SetActive(isOwned);
        maxLevel.gameObject.SetActive(!isOwned);
        // Unowned roles show the max-level text. Owned roles show the current level as a slider
        // and as text; for example, level 6 of 30 gives a slider value of 0.2 and "6/30".
        if (!isOwned)
        {
            maxLevel.SetText(string.Format(StrLoader.instance.getString("RoleInfo_S11_1"), vBaseInfo.levelMax.ToString()));
        }

        curLevel.gameObject.SetActive(isOwned);
        if (isOwned)
        {
            slider_level.sliderValue = (float)erVo.level / vBaseInfo.levelMax;
            lb_Level.text = string.Format("{0}/{1}", erVo.level, vBaseInfo.levelMax);
        }

        string _str = (vBaseInfo.activeSkills) ? StrLoader.instance.getString("RoleInfo_S14") : StrLoader.instance.getString("RoleInfo_S15");
        zhuDongSkillName.text = _str;


        // Passive skill cases: a null or empty id hides the icon and shows RoleInfo_S15, while a
        // non-empty id shows the icon with RoleInfo_S16 text built from openPSLevel.
        bool isPassive = (vBaseInfo.passiveSkillId != null) ? true : false;
        string passiveId = null;

        string passiveidSrc = "icon_40b";
        string passiveIdJie = null;
        Color passiveColor = Color.white;
        if (isPassive)
        {
            isPassive = vBaseInfo.passiveSkillId.Length > 0 && isPassive;
            passiveId = isPassive ? vBaseInfo.passiveSkillId : passiveidSrc;
            if (isPassive)
            {
                passiveIdJie = string.Format(StrLoader.instance.getString("RoleInfo_S16"), vBaseInfo.openPSLevel);
                // From level 25 the unlock text is cleared and the icon stays fully opaque; below
                // that level the icon is drawn at alpha 110/255.
                if (erVo.level >= 25f)
                {
                    passiveIdJie = string.Empty;
                }
                else
                {

                    passiveColor.a = 110 / 255f;
                }

            }
            else
            {
                passiveIdJie = StrLoader.instance.getString("RoleInfo_S15");
            }
        }
        else
        {
            passiveId = passiveidSrc;
            passiveIdJie = StrLoader.instance.getString("RoleInfo_S15");
        }

        beiDongSkillIcon.gameObject.SetActive(isPassive);
        string src = passiveId;
        if (passiveId == "G_")
        {
            src = "DJ_27";
        }
        beiDongSkillIcon.spriteName = src;
        beiDongSkillIcon.color = passiveColor;

        beiDongSkillName.text = passiveIdJie;
        // With both an active skill and a non-empty passive skill, twoSkill shows. With exactly
        // one of them, oneSkill shows. With neither, both are hidden.
        bool towSkill = vBaseInfo.activeSkills && isPassive;
        bool hasOneSkill = !towSkill && (vBaseInfo.activeSkills || isPassive);
        oneSkill.SetActive(hasOneSkill);
        twoSkill.SetActive(towSkill);

        // The passive description is greyed out with the field colour below level 25 and drawn in
        // white from then on; a null description becomes empty text.
        Color coColor = (vBaseInfo.psDes != null && erVo.level < 25) ? color : Color.white;
        string jianjie = vBaseInfo.psDes != null ? vBaseInfo.psDes : string.Empty;
        beiDongSkillJianJie.color = coColor;
        beiDongSkillJianJie.text = jianjie;
    }
}
