/*
 * Describes a positioned obstacle with a type, speed, a flick flag, s_Crash and an attached
 * trigger.
 */
using System;

[System.Serializable]
public class Vo_Obstacle : Vo_Vector3
{
    public string name;
    public string type;
    public float speed;
    public bool flick;
    public int s_Crash;//障碍物损耗
    public Vo_Trigger trigger;
    public Vo_Obstacle cloneVo()
    {
        Vo_Obstacle voMO = new Vo_Obstacle();
        DevTools.copy(this, voMO);
        return voMO;
    }
}
