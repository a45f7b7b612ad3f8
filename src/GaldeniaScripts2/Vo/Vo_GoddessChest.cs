    /// <summary>
    /// Describes one possible goddess chest reward: item id, count, probability and text. Unlike in
    /// Vo_ChestReward, count is a plain field here, so cloneVo needs nothing beyond DevTools.copy;
    /// clone2Info throws.
    /// </summary>
    public class Vo_GoddessChest: Vo_Base
    {
        public string id;
        public string itemId;
        public int count;
        public float probability;//奖励概率，单位：百
        public string desc;
        public Vo_GoddessChest()
            : base()
        { }
        public Vo_GoddessChest cloneVo()
        {
            Vo_GoddessChest voGC = new Vo_GoddessChest();
            DevTools.copy(this, voGC);
            return voGC;
        }

        public override Vo_Base clone() { return cloneVo(); }
        public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
    }
