using UnityEngine;

public class Vo_CallBackAction : Vo_Base
{
    Vo_CallBackChange voCBC;
    Vo_CallBackList voCBL;
    Vo_CallBackCondition voCBCo;
}
