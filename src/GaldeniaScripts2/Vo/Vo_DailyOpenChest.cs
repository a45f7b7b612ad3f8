    public class Vo_DailyOpenChest: Vo_Base
    {
        public int doTimes;
        public int cd_openChestTime;
        public int canOpenTimes;
        public Vo_EntyItem[] condition;
        public Vo_DailyOpenChest()
            : base()
        { }
    }
