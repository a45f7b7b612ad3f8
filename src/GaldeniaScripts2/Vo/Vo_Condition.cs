/*
 * Lists what an action needs: a gold amount and the required item entries. c_items starts empty so
 * entries can be added at once; clone2Info throws.
 */
using System.Collections.Generic;

public class Vo_Condition : Vo_Base
    {
        public int c_gold;
        public List<Vo_EntyItem> c_items = new List<Vo_EntyItem>();
        public Vo_Condition()
            : base()
        { }

        public override Vo_Base clone() { Vo_Condition vo = new Vo_Condition(); DevTools.copy(this, vo); return vo; }
        public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
    }
