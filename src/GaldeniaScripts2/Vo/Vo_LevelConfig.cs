    /// <summary>
    /// Describes one level: its name, force, gold, props and score bonuses, and the
    /// nLevelConsumptionId and nLevelConsumptionNum pair. The amount's backing field holds the
    /// Cxor.SetVal result and is read through Cxor.GetVal. cloneVo copies that field raw after
    /// DevTools.copy, so the clone keeps the stored form; clone2Info throws.
    /// </summary>
    public class Vo_LevelConfig: Vo_Base
    {
        public int level;
        public string name;
        public int force;
        public float goldBonus;
        public float propsBonus;
        public float scoreBonus;
        public string nLevelConsumptionId;
        private int nLevelConsumptionNum_ ;
        public int nLevelConsumptionNum
        {
            get { return Cxor.GetVal(nLevelConsumptionNum_); }
            set { nLevelConsumptionNum_ = Cxor.SetVal(value); }
        }
        public Vo_LevelConfig()
            : base()
        { }
        public Vo_LevelConfig cloneVo()
        {
            Vo_LevelConfig voLevel = new Vo_LevelConfig();
            DevTools.copy(this, voLevel);
            voLevel.nLevelConsumptionNum_ = nLevelConsumptionNum_;
            return voLevel;
        }

        public override Vo_Base clone() { return cloneVo(); }
        public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
    }
