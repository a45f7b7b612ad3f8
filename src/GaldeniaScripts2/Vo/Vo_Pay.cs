/*
 * Describes one purchase option: what is bought and how many, the price, the pay type, a gift, a
 * consumed item, a first-pay gift, display data and shop position. The counts and money are kept
 * in private fields through Cxor.SetVal and read through Cxor.GetVal, so outside code must use the
 * properties.
 */
using System;

    [System.Serializable]
    public class Vo_Pay : Vo_Base
    {
        public string id;
        public string name;
        public string des;
        public string buyItemId;
        private int buyCount_;
		private float money_;
        public int payTpye;//支付类型，0=标识,1=钻石,2=人民币
        public string giftItemId;
		private int giftCount_;
        public string consumeItemId;
		private int consumeCount_;
        public string icon;
        public string isGift;//y,n,确定是否为首次赠送。首次购买的赠送方式
        public int waresIndex;
        public bool isHot;
        public string firstPayGiftItemId;
		private int firstPayGiftCount_;
        public int buyCount
        {
            get { return Cxor.GetVal(buyCount_); }
            set { buyCount_ = Cxor.SetVal(value); }
        }
        /// <summary>
        /// money passes a float through the same Cxor calls that the int counts use.
        /// </summary>
        public float money
        {
            get { return Cxor.GetVal(money_); }
            set { money_ = Cxor.SetVal(value); }
        }
        public int giftCount
        {
            get { return Cxor.GetVal(giftCount_); }
            set { giftCount_ = Cxor.SetVal(value); }
        }
        public int consumeCount
        {
            get { return Cxor.GetVal(consumeCount_); }
            set { consumeCount_ = Cxor.SetVal(value); }
        }
        public int firstPayGiftCount
        {
            get { return Cxor.GetVal(firstPayGiftCount_); }
            set { firstPayGiftCount_ = Cxor.SetVal(value); }
        }
        public Vo_Pay()
            : base()
        { }
        /// <summary>
        /// After DevTools.copy, the five underscore fields are assigned raw, so the clone holds the
        /// same stored forms without a GetVal/SetVal round trip.
        /// </summary>
        public Vo_Pay cloneVo()
        {
            Vo_Pay voRS = new Vo_Pay();
            DevTools.copy(this, voRS);
            voRS.buyCount_ = buyCount_;
            voRS.consumeCount_ = consumeCount_;
            voRS.money_ = money_;
            voRS.giftCount_ = giftCount_;
            voRS.firstPayGiftCount_ = firstPayGiftCount_;
            return voRS;
        }

        public override Vo_Base clone() { return cloneVo(); }
        public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
    }
