/*
 * Describes a catalog goddess: text, action time, force, gold and props bonuses, the items it
 * needs, and a hide flag that Vo_EntyUG.canShow reads.
 */
using System.Collections.Generic;

public class Vo_Goddess: Vo_Base
    {
        public string id;
        public string name;
        public string des;
        public int actionTime;
        public int force;
        public int forceMax;
        public float goldBonus;
        public float propsBonus;
        public List<Vo_EntyItem> itemsCondition;
        public bool hide;

        public Vo_Goddess cloneVo()
        {
            Vo_Goddess voUG = new Vo_Goddess();
            DevTools.copy(this, voUG);
            // The list is rebuilt from per-entry clones, so the copy's requirements can change
            // without touching this goddess; a null list is not rebuilt.
            if (this.itemsCondition != null)
            {
                voUG.itemsCondition = newItemsCondition(itemsCondition);
            }
            return voUG;
        }
        private List<Vo_EntyItem> newItemsCondition(List<Vo_EntyItem> list)
        {
            List<Vo_EntyItem> backItems = new List<Vo_EntyItem>();
            foreach (Vo_EntyItem itemTemp in list)
            {
                backItems.Add(itemTemp.cloneVo());
            }
            return backItems;
        }

        public override Vo_Base clone() { return cloneVo(); }
        public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
    }
