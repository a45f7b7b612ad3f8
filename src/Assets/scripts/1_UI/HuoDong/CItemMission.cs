/*
 * One row in the task list. initData stores the task, sets the icon, name and state label, and
 * colors the state button by whether the task is finished. Clicking the row marks its id as
 * clicked through the service and opens the same task in the activity window's shared detail
 * panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CItemMission : MonoBehaviour
{
    public GameObject newIcon;
    public UISprite icon;
    public UILabel name;
    public CUIButton m_StateBtn;

    //colors
    static readonly Color sClr1 = new Color(0.21176471f, 0.62352943f, 0.8509804f);
    static readonly Color sClr2 = new Color(1f, 0.36862746f, 0.1254902f);

    private Vo_TaskN vo;

    void OnClick()
    {
        // Marks the id before updating the detail, so the service knows this row has been viewed.
        Service.instance.act_setClicked(vo.id);
        UpdateDetail();
    }

    public void UpdateDetail()
    {
        CHuoDongWindow w = CWindowManager.EnableWindow(ENUMWINDOWID.Win_HuoDong, this.gameObject) as CHuoDongWindow;
        w.m_ItemDetail.refresh(vo);
    }

    public void initData(Vo_TaskN vo)
    {
        // Ensures the text filler exists before the labels are set.
        fillText();

        this.vo = vo;
        // The icon comes from the task's reward id, not from the task id.
        icon.spriteName = getActivityIcon(vo.tr_objId);

        name.text = vo.t_name;
        m_StateBtn.m_Label.text = vo.t_des;

        if (vo.finish)
        {
            m_StateBtn.m_Sprite.color = sClr2;
            m_StateBtn.m_Label.text = StrLoader.instance.getString("ItemMis_S2");
        }
        else
        {
            m_StateBtn.m_Sprite.color = sClr1;
            m_StateBtn.m_Label.text = StrLoader.instance.getString("ItemMis_S1");
        }
    }

    IEnumerator showCTime()
    {
        while (true)
        {
            CountDown cd = Clock.getInstance().getActivityCD(vo.id);
            if (cd == null)
            {
                break;
            }
            m_StateBtn.m_Label.text = cd.getCDStr4ACT();
            yield return new WaitForSeconds(0.5f); //每500毫秒刷新一次
        }
        yield return new WaitForSeconds(0.5f);
        refreshHDWindow();
    }

    void refreshHDWindow()
    {
        CHuoDongWindow w = CWindowManager.GetWindow(ENUMWINDOWID.Win_HuoDong) as CHuoDongWindow;
        w.RefreshWindow();
    }

    /// <summary>
    /// Maps three activity ids to fixed sprite names; any other id is returned unchanged and used
    /// as the sprite name.
    /// </summary>
    string getActivityIcon(string id)
    {
        if (id.Equals("ACT_1"))
        {
            return "DJ_12";
        }
        else if (id.Equals("ACT_2"))
        {
            return "store_13";
        }
        else if (id.Equals("ACT_3"))
        {
            return "baoshi";
        }
        return id;
    }

    /// <summary>
    /// Autos the fill text.
    /// </summary>
    protected void fillText()
    {
        // Adds the filler only if it is missing, so calling initData again does not stack
        // components; autoCheck is turned off on the one it adds.
        if (gameObject.GetComponent<Beh_FillText4NGUI_Local>() == null)
        {
            gameObject.AddComponent<Beh_FillText4NGUI_Local>().autoCheck = false;
        }
    } //end of fillText()

} //end of class CItemMission
