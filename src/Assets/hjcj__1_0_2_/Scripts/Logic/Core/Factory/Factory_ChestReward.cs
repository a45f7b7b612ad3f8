/*
 * Keeps the chest reward table, read from the chestReward entry of an asset bundle, as a singleton
 * List plus a Hashtable keyed by id. instance stays null until creatInstance has run.
 */
using System.Collections;
using System.Collections.Generic;

public class Factory_ChestReward : Factory_Base
{
    private static Factory_Base s_Instance = null;
    private List<Vo_ChestReward> crList;
    private Hashtable hashTable;

    public Factory_ChestReward()
    { }

    public static Factory_ChestReward instance
    {
        get
        {
            return (Factory_ChestReward)s_Instance;
        }
    }

    public static void creatInstance(AssetBundleRes assetBundle)
    {
        s_Instance = new Factory_ChestReward();
        s_Instance.Init(assetBundle);
    }

    private void initContainer()
    {
        if (crList == null)
        {
            crList = new List<Vo_ChestReward>();
        }
        if (hashTable == null)
        {
            hashTable = new Hashtable();
        }
    }

    /// <summary>
    /// The parameterless Init is called from the base constructor and does nothing; loading happens
    /// only in Init(assetBundle).
    /// </summary>
    protected override void Init()
    {
    }

    public override void Init(AssetBundleRes assetBundle)
    {
        initContainer();

        string readFileXml = DevTools.readFileXml(assetBundle, "chestReward");
        // A repeated id in the data makes the foreach below throw partway through indexing.
        crList = (List<Vo_ChestReward>)DevTools.Deserialize(readFileXml, typeof(List<Vo_ChestReward>));

        foreach (Vo_ChestReward vo in crList)
        {
            hashTable.Add(vo.id, vo);
        }
    }



    public List<Vo_ChestReward> getCRs()
    {
        // Returns the internal List itself, so changes made by callers affect the factory.
        return crList;
    }

    public Vo_ChestReward getCR(string id)
    {
        if (hashTable.ContainsKey(id))
        {
            return (Vo_ChestReward)hashTable[id];
        }
        return null;
    }
}
