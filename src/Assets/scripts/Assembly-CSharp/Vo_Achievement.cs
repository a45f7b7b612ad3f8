using UnityEngine;

public class Vo_Achievement : Vo_Base
{
    public string id;
    public string name;
    public string des;
}
