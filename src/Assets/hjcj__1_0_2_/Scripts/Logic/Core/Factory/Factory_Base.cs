/// <summary>
/// The base constructor calls virtual Init(), so subclass overrides run before their own
/// constructors.
/// </summary>
public class Factory_Base
{
    public Factory_Base()
    {
        Init();
    }

    public virtual void Init(AssetBundleRes assetBundle)
    {
    }

    protected virtual void Init()
    {
    }
}
