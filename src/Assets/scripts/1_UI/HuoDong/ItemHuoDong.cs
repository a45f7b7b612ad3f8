/*
 * One row in the activity list. initData stores the activity, sets its icon, its new-mark and
 * name, and picks the state button's visibility, text and color by status. For status Type_2 it
 * starts a coroutine that rewrites the label with the remaining countdown every half second until
 * the clock has no countdown for this id. It then waits half a second more and asks the activity
 * window to refresh. Clicking the row marks it clicked and shows it in the shared detail panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemHuoDong : MonoBehaviour
{
    public GameObject newIcon;
    public UISprite icon;
    public UILabel name;
    public CUIButton m_StateBtn;

    private Vo_Activity vo;

    void OnClick()
    {
        Service.instance.act_setClicked(vo.id);
        UpdateDetail();
    }

    public void UpdateDetail()
    {
        CHuoDongWindow w = CWindowManager.EnableWindow(ENUMWINDOWID.Win_HuoDong, this.gameObject) as CHuoDongWindow;
        w.m_ItemDetail.refresh(vo);
    }

    public void initData(Vo_Activity vo)
    {
        fillText();

        this.vo = vo;
        // The icon is chosen by activity id through the static map below.
        icon.spriteName = getActivityIcon(vo.id);

        newIcon.SetActive(vo.newA);
        name.text = vo.name;
        // Type_0 hides the state button; every other handled status shows it with its own text and
        // color.
        switch (vo.status)
        {
            case Vo_Activity.EnumStatus.Type_0:
                this.m_StateBtn.gameObject.SetActive(false);
                break;
            case Vo_Activity.EnumStatus.Type_1:
                this.m_StateBtn.gameObject.SetActive(true);
                m_StateBtn.m_Label.text = StrLoader.instance.getString("Huodong_S1");
                m_StateBtn.m_Sprite.color = new Color(0.93333334f, 0.62352943f, 0.3529412f);
                break;
            case Vo_Activity.EnumStatus.Type_2:
                this.m_StateBtn.gameObject.SetActive(true);
                // This status sets no fixed text; the countdown coroutine writes the label.
                StartCoroutine(showCTime());
                m_StateBtn.m_Sprite.color = new Color(0.93333334f, 0.62352943f, 0.3529412f);
                break;
            case Vo_Activity.EnumStatus.Type_3:
                this.m_StateBtn.gameObject.SetActive(true);
                m_StateBtn.m_Label.text = StrLoader.instance.getString("Huodong_S3");
                m_StateBtn.m_Sprite.color = new Color(0.9098039f, 0.3529412f, 0.13725491f);
                break;
            case Vo_Activity.EnumStatus.Type_4:
                this.m_StateBtn.gameObject.SetActive(true);
                m_StateBtn.m_Label.text = StrLoader.instance.getString("Huodong_S2");
                // Type_4 uses half-transparent black.
                m_StateBtn.m_Sprite.color = new Color(0, 0, 0, 0.49019608f);
                break;
        }
    }

    IEnumerator showCTime()
    {
        while (true)
        {
            // The countdown is looked up again on every tick, so the label follows the current
            // clock state.
            CountDown cd = Clock.getInstance().getActivityCD(vo.id);
            if (cd == null)
            {
                // No countdown means it has ended, which ends polling.
                break;
            }
            m_StateBtn.m_Label.text = cd.getCDStr4ACT();
            yield return new WaitForSeconds(0.5f); //每500毫秒刷新一次
        }
        // The extra half-second delay comes before the window refresh.
        yield return new WaitForSeconds(0.5f);
        refreshHDWindow();
    }

    void refreshHDWindow()
    {
        CHuoDongWindow w = CWindowManager.GetWindow(ENUMWINDOWID.Win_HuoDong) as CHuoDongWindow;
        w.RefreshWindow();
    }

    /// <summary>
    /// Static, so other code can map activity ids to icons without a row instance.
    /// </summary>
    public static string getActivityIcon(string id)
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
        // Ids other than the three known ones yield null rather than the id itself.
        return null;
    }

    /// <summary>
    /// Autos the fill text.
    /// </summary>
    protected void fillText()
    {
        // Adds the text filler only once, with autoCheck off, so repeated initData calls keep a
        // single component.
        if (gameObject.GetComponent<Beh_FillText4NGUI_Local>() == null)
        {
            gameObject.AddComponent<Beh_FillText4NGUI_Local>().autoCheck = false;
        }
    } //end of fillText()

} //end of class 
