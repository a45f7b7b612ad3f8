using System.Collections.Generic;

public class Vo_Condition : Vo_Base
    {
        public int c_gold;
        public List<Vo_EntyItem> c_items = new List<Vo_EntyItem>();
        public Vo_Condition()
            : base()
        { }
    }
