/// <summary>
/// Gets a task's new progress from the subclass, flags whether it rose above the stored value, then
/// stores and returns it.
/// </summary>
public abstract class TaskChecker
{
    public float updateProgressAction(out bool isNewProgress,Vo_Task t)
    {
        int current = updateProgress(t);
        isNewProgress = current > t.progress;
        t.progress = current;
        return current;
    }

    protected abstract int updateProgress(Vo_Task t);

    public abstract void OnNewProgress(Vo_Task t, float progress, bool isComplete);
}
