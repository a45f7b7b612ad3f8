/*
 * Plays a stage's comic before the level, or skips it. On creation, RefreshWindow reads the
 * player's recent stage and activates the matching group in texture. It then either starts the
 * game at once or fades the group's children in one by one through alphaAni before starting.
 * Disabling stops the fade and resets every child's alpha to 0, so the next showing fades in from
 * blank. BTN_1 skips straight to the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class CLevelStory
{
	public string m_StageID;		//关卡的ID
	public UITexture[] m_StoryTextures;		//关卡相应的漫画的texture
}
public class CLevelStoryWindow : CWindow {

    public CUIButton[] m_Btns;			//左侧按钮
    public GameObject[] texture;
    private GameObject curTx;
    Vo_CallBackList cb;

    /// <summary>
    /// Stage ids map to texture indexes in getCurTx: "0" uses texture[0], "1" texture[1], and "2"
    /// texture[2].
    /// </summary>
    const string XiangCun = "1";
    const string City = "2";
    const string WuJin = "0";
    private string curStageId;
    /// <summary>
    /// 当父类创建窗口的时候调用此方法  1
    /// </summary>
    /// <param name="theEunmWindowID">  窗口的ID </param>
    /// <param name="gObjSender">   调用这个窗口的对象 </param>
    /// <param name="callBackAfterActive">  窗口激活后 执行的回调 </param>
    /// <returns></returns>
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID,
        GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        RefreshWindow();
        return true;
    }

    /// <summary>
    /// 当父类销毁窗口的时候，调用此方法 内部不再调用 OnDestroyWindow()方法 2
    /// </summary>
    /// <returns></returns>
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID,
     GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        StopAllCoroutines();
        if (curTx != null)
        {
            setAlphaTo0(curTx);
        }
        return false;
    }
    void Start()
    {
        ListenBtnsClick(this.m_Btns);
    }

    protected override void OnBtnsClick(GameObject go)
    {
        CUIButton temp_Script = go.GetComponent<CUIButton>();
        switch (temp_Script.m_BtnValue)
        {
            case ENUMBTNVALUE.BTN_1:    //点击跳过开始游戏
                startGame();
                break;

            case ENUMBTNVALUE.BTN_2:
                break;

        }
    }
    private void RefreshWindow()//根据当前stage 的播放次数   来判端是否跳过开始
    {
        getCurTx();
        Vo_PlayerInfo pp = cb.voPlayerInfo;
        // The recent stage's entry is looked up by id. A missing entry, or one that is not a
        // Vo_EntyStage, gives null and counts as never played.
        Vo_EntyStage vos = pp.ownStagesH[curStageId] as Vo_EntyStage;
        bool isWuJin = (vos != null && vos.playTimes != 0 && vos.stageId.Equals(WuJin))?true:false;
        bool isXiangCun = (vos != null && vos.playTimes != 0 && vos.stageId.Equals(XiangCun)) ? true : false;
        bool isCity = (vos != null && vos.playTimes != 0 && vos.stageId.Equals(City)) ? true : false;
        // The comic is skipped once the stage has a non-zero playTimes. For example, recent stage
        // "1" with playTimes 3 starts at once, while playTimes 0 plays the fade. Stage id "99999"
        // always starts at once.
        if (isWuJin || isXiangCun|| isCity|| curStageId.Equals("99999"))
        {
            startGame();
        }
        else
        {
            // Stopping earlier coroutines first keeps a repeated refresh from running two fades on
            // the same group.
            StopAllCoroutines();
            StartCoroutine(alphaAni(curTx));
        }
    }
    private void getCurTx()//选择显示的Tx
    {
        cb = Service.instance.p_getPlayerInfo();
        curStageId = cb.voPlayerInfo.recentStage;
        if (curStageId.Equals(WuJin))
        {
            disableGameObject(0);
            curTx = texture[0];
        }
        else if (curStageId.Equals(XiangCun))
        {
            disableGameObject(1);
            curTx = texture[1];
        }
        else if (curStageId.Equals(City))
        {
            disableGameObject(2);
            curTx = texture[2];
        }
    }
    /// <summary>
    /// Children must be named texture1 to textureN, or FindChild returns null and throws. With
    /// three children, the game starts after 0.7 + 3 × 1.0 + 1.0 = 4.7 seconds.
    /// </summary>
    IEnumerator alphaAni(GameObject tx)
    {
        yield return new WaitForSeconds(0.7f);
        int len = tx.transform.GetChildCount();
        for (int i = 0; i < len; i++)
        {
            Ani_Alpha al = tx.transform.FindChild("texture" + (i + 1)).gameObject.AddComponent<Ani_Alpha>();
            al.startAni(0, 1, 0.5f);
            yield return new WaitForSeconds(1.0f);
            if (i == len - 1)
            {
                Logcat.LogError("自动开始游戏！");
                yield return new WaitForSeconds(1.0f);
                startGame();
            }
        }
    }
    private void startGame()
    {
        CGame.instance.ChangeGameState(EnumGameState.PlayStart, this.gameObject);
    }
    /// <summary>
    /// Only the group at index stays active; every other group in texture is deactivated.
    /// </summary>
    private void disableGameObject(int index)
    {
        for (int i = 0; i < texture.Length; i++)
        {
            if (i == index)
            {
                texture[index].SetActive(true);
            }
            else
            {
                texture[i].SetActive(false);
            }
        }
    }
    private void setAlphaTo0(GameObject tx)
    {
        // Every child of the group needs a UITexture, or the alpha reset throws.
        for (int i = 0; i < tx.transform.GetChildCount(); i++)
        {
            UITexture text = tx.transform.GetChild(i).GetComponent<UITexture>();
            text.alpha = 0;
        }
    }
}
