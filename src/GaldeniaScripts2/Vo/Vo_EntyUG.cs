/*
 * Tracks the use count for one goddess id and answers whether it is shown, whether it can be used,
 * and how many uses the owned items can pay for.
 */
using System.Collections.Generic;
using System.Collections;

    public class Vo_EntyUG : Vo_Base
    {
        public string ugId;
        public int useNum;//将user表内的taskId,数据都放到这里来，该对象指数量为0也生成

        public Vo_EntyUG(string id)
        {
            ugId = id;
            useNum = 0;
        }

        public Vo_EntyUG()
            : base()
        { }
        public Vo_EntyUG cloneVo()
        {
            Vo_EntyUG voEUG = new Vo_EntyUG();
            DevTools.copy(this, voEUG);
            return voEUG;
        }
        /// <summary>
        /// Shown when uses remain; otherwise the goddess record from Factory_Goddess decides
        /// through its hide flag.
        /// </summary>
        public bool canShow()
        {
            if (this.useNum>0)
            {
                return true;
            }
            else
            {
                Vo_Goddess vog=Factory_Goddess.instance.getGoddess(this.ugId);
                if (vog.hide == false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike Vo_EntyVehicles.isCanUse, there is no unlock flag here: only a positive useNum
        /// counts.
        /// </summary>
        public bool isCanUse()
        {
            if (this.useNum > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the smallest result of owned count divided by required count across
        /// itemsCondition, using integer division. Example: needing A×2 and B×3 while owning A 7
        /// and B 5 gives 3, then 1, so the result is 1. A required id missing from ownItemH gives
        /// 0, and an empty itemsCondition gives the starting -1. A required count of zero throws
        /// DivideByZeroException, and a value in ownItemH that is not a Vo_EntyItem throws on the
        /// cast.
        /// </summary>
        public int exchangeUseTimes(Hashtable ownItemH, List<Vo_EntyItem> itemsCondition)
        {
            int useTimesEU = -1;
            foreach (Vo_EntyItem voEITemp in itemsCondition)
            {
                if (ownItemH.ContainsKey(voEITemp.itemId))
                {
                    Vo_EntyItem voEIH_TS = (Vo_EntyItem)ownItemH[voEITemp.itemId];
                    int useTimesEU_TS = voEIH_TS.count / voEITemp.count;
                    if (useTimesEU < 0)
                    {
                        useTimesEU = useTimesEU_TS;
                    }
                    else
                    {
                        if (useTimesEU > useTimesEU_TS)
                        {
                            useTimesEU = useTimesEU_TS;
                        }
                        if (useTimesEU == 0)
                        {
                            return 0;
                        }
                    }
                }
                else
                {
                    return 0;
                }
            }
            return useTimesEU;
        }

        public override Vo_Base clone() { return cloneVo(); }
        public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
    }
