/// <summary>
/// A subclass decides in try2Enable whether a given task becomes enabled.
/// </summary>
public abstract class TaskEnabler
{
    public abstract bool try2Enable(Vo_Task t);
}
