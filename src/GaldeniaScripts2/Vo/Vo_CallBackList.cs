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
}
