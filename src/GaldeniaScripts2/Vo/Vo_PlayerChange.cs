/*
 * Lists changes to apply to a player: gold, a vehicle id, a changed vehicle or role entry, force
 * values, item entries and task changes. The two lists start empty so changes can be added
 * directly; clone copies through DevTools.copy.
 */
using System.Collections.Generic;

    public class Vo_PlayerChange: Vo_Base
    {
        public int c_gold;
        public string c_vehicleId;
        public Vo_EntyVehicles c_voEntyVehicles;
        public Vo_EntyRole c_voEntyRole;
        public int c_force;
        public int c_forceMax;

        public List<Vo_EntyItem> c_items = new List<Vo_EntyItem>();
        public List<Vo_TaskN> c_tasksChange = new List<Vo_TaskN>();
        public Vo_PlayerChange()
            : base()
        { }

        public override Vo_Base clone() { Vo_PlayerChange vo = new Vo_PlayerChange(); DevTools.copy(this, vo); return vo; }
        public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
    }
