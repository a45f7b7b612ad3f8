/*
 * Abstract value object that requires two clone methods, clone and clone2Info.
 */
using UnityEngine;

public abstract class Vo_Base
{
    public abstract Vo_Base clone();
    public abstract Vo_Base clone2Info();
}
