/*
 * Fills the win summary and runs its timed effects. show activates the view, writes the labels,
 * hides every star and sets up the share panels. It then starts setStar to reveal stars over time
 * and switches between the novice and regular layouts by isNovice. setNxNumber fills a separate
 * number and hides the wait icon that show turned on for regular players. share saves a screenshot
 * as pnm.png and passes its path to Social_pnm.
 */
using UnityEngine;
using System.Collections;
using System;

public class CGameOverInfoView_Win : MonoBehaviour
{
    const string png = "pnm.png";
    //显示分数
    public UISprite[] stars;

    public UILabel txt_CGNX = null;
    public UILabel txt_CGNX_title = null;
    
    public UILabel txt_Score = null;
    public UILabel txt_LJ = null;
    public UILabel txt_addGold = null;
    public UILabel txt_CH = null;
    public UILabel txt_Name = null;

    public UISprite icon_wait;
    public UIPanel talkPanel;
    public UILabel txt_share_1;
    public UILabel txt_share_2;
    public Transform share_panel;
    public Transform share_panelB;
    public UISprite m_light;

    public CUIButton xuanYaoPanelA;
    public GameObject xuanYaoPanelB;

    public CUIButton btn_weibo;
    public CUIButton btn_weixin;

    public UISprite icon_title;
    public UILabel txt_train_title;
    public Transform m_panel_afterTrain;
    public Transform m_panel_zhanbao;

    public void show(float score, int lianJiNum, float addGold, int starsCount, string txt_CH_str, string txtName_str)
    {
        this.gameObject.SetActive(true);

        txt_Score.text = Math.Round(score).ToString();
        txt_LJ.text = lianJiNum.ToString();
        txt_addGold.text = string.Format(StrLoader.instance.getString("OnWin_S4"), Math.Round(addGold));
        txt_CH.text = txt_CH_str;
        txt_Name.text = txtName_str;
        
        //星星
        foreach (var sp in stars)
        {
            sp.gameObject.SetActive(false);
        }

        // setPlatform turns share_panel on, so it has to run before reflushShare, which may hide
        // it again.
        setPlatform();

        reflushShare();
        refreshXuanYao();

        // A count above stars.Length lights every star, and zero or less lights none.
        StartCoroutine(setStar(starsCount));

        // Novice runs get the training icon, the training title and m_panel_afterTrain. Other runs
        // get the success icon, the wait icon and m_panel_zhanbao.
        bool isNo = isNovice();
        if (isNo)
        {
            icon_title.spriteName = "icon_train";
        }
        else
        {
            icon_title.spriteName = "icon_chenggong";
        }
        txt_train_title.gameObject.SetActive(isNo);
        icon_wait.gameObject.SetActive(!isNo);
        m_panel_afterTrain.gameObject.SetActive(isNo);
        m_panel_zhanbao.gameObject.SetActive(!isNo);

        CGameOverWindow gow = CWindowManager.GetWindow(ENUMWINDOWID.Win_GameOver) as CGameOverWindow;
        if (gow != null)
        {
            Beh_FillText4NGUI_Local bl = gow.gameObject.GetComponent<Beh_FillText4NGUI_Local>();
            if (bl==null)
	        {
                bl = base.gameObject.AddComponent<Beh_FillText4NGUI_Local>();
	        }
            // With autoCheck off, the text is filled once, right here.
            bl.autoCheck = false;
            bl.fillTextNow();
        }
    }
    
    #region 分享
    
    void setPlatform()
    {
        xuanYaoPanelA.gameObject.SetActive(false);
        xuanYaoPanelB.gameObject.SetActive(false);

        share_panel.gameObject.SetActive(true);
        btn_weibo.gameObject.SetActive(true);
        btn_weixin.gameObject.SetActive(true);
    }
    /// <summary>
    /// For regular players, both number labels are shown and icon_wait is hidden. Beh_DNumber.Set
    /// receives cgnx and two callbacks, and the first writes the OnWin_S0 format filled with cgnx.
    /// For novice players, both labels stay hidden.
    /// </summary>
    public void setNxNumber(int cgnx)
    {
        Debug.LogError(cgnx);
        if (!isNovice())
        {
            txt_CGNX.gameObject.SetActive(true);
            txt_CGNX_title.gameObject.SetActive(true);
            icon_wait.gameObject.SetActive(false);
            
            txt_CGNX.GetComponent<Beh_DNumber>().Set(cgnx, () =>
                {
                    txt_CGNX.text = string.Format(StrLoader.instance.getString("OnWin_S0"), cgnx);
                }, ()=>
                {
                    Debug.LogError(txt_CGNX.text);
                });
            txt_CGNX_title.text = StrLoader.instance.getString("OnWin_S1");
        }
        else
        {
            txt_CGNX.gameObject.SetActive(false);
            txt_CGNX_title.gameObject.SetActive(false);
        }

    }


    /// <summary>
    /// Waits 1.5 s, then handles one star every 0.4 s and plays A5_1 for each lit one. With 3 stars
    /// and count 2, stars 0 and 1 light at 1.9 s and 2.3 s, and star 2 is hidden at 2.7 s.
    /// </summary>
    IEnumerator setStar(int count)
    {
        yield return new WaitForSeconds(1.5f);

        for (int i = 0; i < stars.Length; i++)
        {
            yield return new WaitForSeconds(0.4f);
            UISprite sp = stars[i];
            
            if (i < count)
            {
                SoundManager.PlaySound("A5_1");
                sp.gameObject.SetActive(true);
            }
            else
            {
                sp.gameObject.SetActive(false);
            }
        }

        yield return null;
    }

    static bool isNovice()
    {
        return CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying.result.noviceMode;
    }
    /// <summary>
    /// Asks Service for the WEIBO share reward. If there is none, share_panel is swapped for
    /// share_panelB, which gets a Beh_FillText4NGUI_Local if it lacks one. Otherwise the reward
    /// count fills the OpenBox_S4 format in txt_share_2.
    /// </summary>
    public void reflushShare()
    {
        Vo_CallBackChange back = Service.instance.social_Rewards("share", "SOCIALTYPE_WEIBO");
        if (back.vo_ShareReward==null)
        {
            share_panel.gameObject.SetActive(false);
            share_panelB.gameObject.SetActive(true);

            Beh_FillText4NGUI_Local bl = share_panelB.GetComponent<Beh_FillText4NGUI_Local>();
	        if (bl==null)
	        {
                share_panelB.gameObject.AddComponent<Beh_FillText4NGUI_Local>();
	        }
        }
        else
        {
            txt_share_2.text = string.Format(StrLoader.instance.getString("OpenBox_S4"), back.vo_ShareReward.sr_count.ToString());
            share_panelB.gameObject.SetActive(false);
        }


        
    }

    public void refreshXuanYao()
    {
    }


    IEnumerator share(string shareName)
    {
        // The capture is written at the end of the frame, so one frame is yielded before the file
        // under persistentDataPath is handed to Social_pnm.
        Application.CaptureScreenshot(png);
        yield return null;
        string path = Application.persistentDataPath + "/" + png;
        Social_pnm.getInstance().share(shareName, path);
    }
    #endregion




}
