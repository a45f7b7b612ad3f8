/*
 * Renders one store product from a Vo_Pay and handles its purchase button. InitData fills in the
 * price, name, description and icons, sets the discount, hot and first-payment badges, and
 * attaches the click handler. A click routes the purchase by payTpye, either to the external payer
 * or to a service call. A service result then either opens a shortage prompt or refreshes the
 * top-right window.
 */
using System.Collections.Generic;
using UnityEngine;


public class CStoreItem : MonoBehaviour
{
    public UILabel text_price;
    public UILabel text_desc;
    public UILabel text_getNumber;
    public UILabel label_add2;
    public UILabel vip_gold;
    public UILabel vip_gem;
    public UILabel vip_other;
    public UILabel text_cheap;
    public Transform pal_off;
    public Transform firstPay;
    public Transform vip;
    public Transform other;
    public UISprite icon_item;
    public UISprite bg;
    public UISprite icon_price;
    public UISprite icon_get;
    public UISprite icon_hot;
    public UISprite icon_sun;
    private Vo_Pay vo;
    private Vo_Pay minVo;
    public GameObject btn;
    private string defaultIcon = "icon_jinbidui";
    private string defaultIcon2 = "store_s1";

    float hot_contre_x = 62f;
    float hot_contre_y = 85f;

    float cheap_contre_y;
    public void InitData(Vo_Pay vo, Vo_Pay minVo)
    {
        this.vo = vo;
        this.minVo = minVo;
        //在价钱前面添加符号
        text_price.text = string.Format(Control_Pay.sGetPayType(vo.payTpye), vo.money);


        SetPayType(vo);
        text_desc.text = vo.name;
        text_getNumber.text = vo.des;
        icon_get.spriteName = vo.buyItemId;
        icon_item.spriteName = vo.icon;

        // If the configured icon is not in the atlas, a default sprite is used instead of leaving
        // an empty slot.
        if (icon_item.GetAtlasSprite() == null)
        {
            icon_item.spriteName = defaultIcon;
        }
        // Any isGift value other than "0" shows the discount badge and writes that value into the
        // badge label as it is.
        if (!vo.isGift.Equals("0"))
        {
            pal_off.FindChild("text_cheap").GetComponent<UILabel>().text = vo.isGift;
            pal_off.gameObject.SetActive(true);
            icon_sun.gameObject.SetActive(true);
            //如果只有hot就往下挪
            if (!vo.isHot)
            {
                text_cheap.transform.localPosition = new Vector3(text_cheap.transform.localScale.x, 0, text_cheap.transform.localScale.z);
            }
        }
        else
        {
            pal_off.gameObject.SetActive(false);
            //如果是热卖那么往上挪
            if (vo.isHot)
            {
                icon_hot.transform.localPosition = new Vector3(hot_contre_x, hot_contre_y, icon_hot.transform.localScale.z);
                icon_sun.gameObject.SetActive(true);
            }
        }



        icon_item.MakePixelPerfect();
        //调一下大小
        icon_item.transform.localScale = icon_item.transform.localScale * 0.8f;
        UIEventListener.Get(btn).onClick += btnOnClick;
        icon_hot.gameObject.SetActive(vo.isHot);
    }


    void btnOnClick(GameObject go)
    {
        //播放按钮声音

        SoundManager.PlaySound("A14");

        Vo_CallBackChange vcc = null;
        // Only types 1 and 2 give an immediate result. Types 0 and 3 go to GameDoor.payer, and no
        // view refresh happens here. Other types do nothing beyond the click sound.
        if (vo != null)
        {
            switch (vo.payTpye)
            {
                //0：现金 1：钻石 2：金币 3：电竞豆
                case 0:
                    GameDoor.payer.pay(vo.waresIndex, vo.buyCount);
                    Analysisor.sendEvt("Event_StoreWindow_RMBBuy", vo.name);
                    break;
                case 1:
                    vcc = Service.instance.gem_buyStoreItem(vo);
                    UpdateViewByVcbc(vcc);
                    Analysisor.sendEvt("Event_StoreWindow_BaoShiHuan", vo.name);
                    break;
                case 2:
                    vcc = Service.instance.gold_buyStoreItem(vo);
                    UpdateViewByVcbc(vcc);
                    Analysisor.sendEvt("Event_StoreWindow_GoldHuan", vo.name);
                    break;
                case 3:
                    GameDoor.payer.dianJinConsume(vo.waresIndex, vo.buyCount);

                    break;
            }
        }
    }

    void UpdateViewByVcbc(Vo_CallBackChange vcc)
    {
        // Only the first error is logged and mapped to a gold, gem or buy prompt. On success, only
        // the top-right window is refreshed.
        if (vcc.error.Count > 0)
        {
            string err = vcc.error[0];
            Logcat.LogError(err);
            switch (err)
            {
                case "exception_1":
                    PromptWindowManger.showCPromptWindow_needGold(err, this.gameObject);
                    break;
                case "exception_9":
                    PromptWindowManger.showCPromptWindow_needGem(err, this.gameObject);
                    break;
                case "exception_2":
                    PromptWindowManger.showCPromptWindow_needBuy(err);
                    break;

            }
            return;
        }
        CTopRightWindow win = (CTopRightWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight);
        win.RefreshWindow();
    }


    private void SetPayType(Vo_Pay vo)
    {

        icon_price.spriteName = Control_Pay.sGetPayTypeIcon(vo.payTpye);
        switch (vo.payTpye)
        {
            case 0:
                //现金
                bool hasPaidBefore = !(Service.instance.p_getPlayerBasic().voPlayerInfo.times_pay == 0);
                //如果是第一次充值
                if (!hasPaidBefore && vo.firstPayGiftCount > 0)
                {
                    firstPay.gameObject.SetActive(true);
                    Beh_FillText4NGUI_Local fillText = firstPay.GetComponent<Beh_FillText4NGUI_Local>();
                    // The text-fill component is added only if it is missing, so repeated InitData
                    // calls do not stack copies.
                    if (fillText == null)
                    {
                        firstPay.gameObject.AddComponent<Beh_FillText4NGUI_Local>();
                    }

                    label_add2.text = vo.firstPayGiftCount.ToString();

                }
                break;
            case 1:
                // Gem and gold products activate the price icon; cash products leave its active
                // state unchanged.
                icon_price.gameObject.SetActive(true);
                setRewardInfo(vo);
                //钻石//查询获取的数量
                break;
            case 2:
                icon_price.gameObject.SetActive(true);//有可能价格也是金币


                //金币
                break;
        }
    }
    private void setRewardInfo(Vo_Pay vo)
    {
        //如果是卡片
        if (vo.buyItemId.Equals("DJ_28"))
        {
            vip.gameObject.SetActive(true);
            other.gameObject.SetActive(false);
            List<Vo_Reward> rewardList = Service.instance.vip_getVIPRewardInStore().vipRewardList;
            foreach (Vo_Reward reward in rewardList)
            {
                Debug.Log(reward.rwObjId);
                if (reward.rwObjId.Equals("DJ_12"))
                {
                    vip_gold.text = "+" + reward.rwCount;
                }
                else if (reward.rwObjId.Equals("DJ_13"))
                {
                    vip_gem.text = "+" + reward.rwCount;
                }
                else if (reward.rwObjId.Equals("R_16"))
                {
                    //通行VIP packages.
                }
            }

        }
    }
}
