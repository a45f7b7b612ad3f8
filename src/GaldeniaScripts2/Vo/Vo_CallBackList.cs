/*
 * Bundles lists of vehicles, roles, items, pay options, level configs and goddesses with player
 * info, constant settings and UI data into one reply object. Every field starts null or zero;
 * clone copies through DevTools.copy and clone2Info throws.
 */
using System.Collections.Generic;

public class Vo_CallBackList : Vo_Base
{
    public Vo_PlayerInfo voPlayerInfo;
    public List<Vo_Vehicles> vehicles;
    public List<Vo_Role> roles;
    public List<Vo_Item> items;
    public List<Vo_Pay> pays;
    public List<Vo_LevelConfig> levelConfigs;
    public List<Vo_Goddess> goddesses; 
    public Vo_ConstLoad constLoad;
    public Vo_UIData uiData;
    public int roadMax;
    public float roadSurplus;

    public Vo_CallBackList()
        : base()
    { }

    public override Vo_Base clone() { Vo_CallBackList vo = new Vo_CallBackList(); DevTools.copy(this, vo); return vo; }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
