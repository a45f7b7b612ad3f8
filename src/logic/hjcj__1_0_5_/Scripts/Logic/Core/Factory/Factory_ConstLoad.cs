/// <summary>
/// Singleton holding one Vo_ConstLoad deserialized from the constLoad entry of an asset bundle.
/// instance is null until creatInstance runs, and getCL returns the loaded object or null.
/// Vo_Vehicles and Vo_TemporaryData read their constants from it.
/// </summary>
public class Factory_ConstLoad : Factory_Base
{
    private static Factory_Base s_Instance = null;
    private Vo_ConstLoad vo;
    public Factory_ConstLoad()
    { }

    public static Factory_ConstLoad instance
    {
        get
        {
            return (Factory_ConstLoad)s_Instance;
        }
    }

    public static void creatInstance(AssetBundleRes assetBundle)
    {
        s_Instance = new Factory_ConstLoad();
        s_Instance.Init(assetBundle);
    }

    public override void Init(AssetBundleRes assetBundle)
    {
        string readFileXml = DevTools.readFileXml(assetBundle, "constLoad");
        vo = (Vo_ConstLoad)DevTools.Deserialize(readFileXml, typeof(Vo_ConstLoad));
    }

    public Vo_ConstLoad getCL()
    {
        if (vo != null)
        {            
            return vo;
        }
        return null;
    }
}
