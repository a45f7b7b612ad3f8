/// <summary>
/// Wraps one value for a scripted step. run() passes the value to the subclass's run(T), and done()
/// tells the owning Script_Player, if one was set, that the step has finished.
/// </summary>
public abstract class Vo_Script_Show<T>
{
    private Script_Player<T> player;

    public abstract void run(T vo);

    protected T vo;

    public Vo_Script_Show(T vo)
    {
        this.vo = vo;
    }

    public void run()
    {
        run(getVo());
    }

    public T getVo()
    {
        return vo;
    }

    public void done()
    {
        if (player != null)
        {
            player.scriptDone(this);
        }
    }

    public void setPlayer(Script_Player<T> player)
    {
        this.player = player;
    }
}
