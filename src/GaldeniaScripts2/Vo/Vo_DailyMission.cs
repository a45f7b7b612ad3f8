using System;
[System.Serializable]
public class Vo_DailyMission: Vo_Base
{
    public Vo_DailyMission()
        : base()
    { }
}
