/*
 * Loads the activity table from an asset bundle into a process-wide singleton, kept both as a List
 * and as a Hashtable keyed by id. creatInstance must run before instance is used, because instance
 * is null until then.
 */
using System.Collections;
using System.Collections.Generic;


public class Factory_Activity : Factory_Base
{
    private static Factory_Base s_Instance = null;
    private List<Vo_Activity> list_a = null;
    private Hashtable hashTable_a = null;

    public Factory_Activity()
    { }

    public static Factory_Activity instance
    {
        get
        {
            return (Factory_Activity)s_Instance;
        }
    }

    /// <summary>
    /// Each call replaces the singleton with a freshly loaded one.
    /// </summary>
    public static void creatInstance(AssetBundleRes assetBundle)
    {
        s_Instance = new Factory_Activity();
        s_Instance.Init(assetBundle);
    }

    private void initContainer()
    {
        if (list_a == null)
        {
            list_a = new List<Vo_Activity>();
        }
        if (hashTable_a == null)
        {
            hashTable_a = new Hashtable();
        }
    }

    protected override void Init()
    {
    }

    public override void Init(AssetBundleRes assetBundle)
    {
        initContainer();

        string readFileXml = DevTools.readFileXml(assetBundle, "activity");
        // The deserialized list replaces the one initContainer created. A repeated id throws from
        // Hashtable.Add.
        list_a = (List<Vo_Activity>)DevTools.Deserialize(readFileXml, typeof(List<Vo_Activity>));

        foreach (Vo_Activity vo in list_a)
        {
            hashTable_a.Add(vo.id, vo);
        }
    }

    public List<Vo_Activity> getActivitys()
    {
        return list_a;
    }

    public Vo_Activity getActivity(string id)
    {
        // Returns null for an unknown id.
        if (hashTable_a.ContainsKey(id))
        {
            return (Vo_Activity)hashTable_a[id];
        }
        return null;
    }
}
