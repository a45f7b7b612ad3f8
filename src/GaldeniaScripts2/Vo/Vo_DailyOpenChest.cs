    /// <summary>
    /// Tracks daily chest opening: times done, a cooldown value, how many opens remain and the item
    /// entries required. clone copies through DevTools.copy; clone2Info throws.
    /// </summary>
    public class Vo_DailyOpenChest: Vo_Base
    {
        public int doTimes;
        public int cd_openChestTime;
        public int canOpenTimes;
        public Vo_EntyItem[] condition;
        public Vo_DailyOpenChest()
            : base()
        { }

        public override Vo_Base clone() { Vo_DailyOpenChest vo = new Vo_DailyOpenChest(); DevTools.copy(this, vo); return vo; }
        public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
    }
