/*
 * Loads assets from a wrapped AssetBundle, or from Resources under "Data/" when the bundle is
 * null.
 */
using UnityEngine;

public class AssetBundleRes
{
    private const string path = "Data/";
    private const bool isLoadFromRes = true;
    /// <summary>
    /// Null means every load falls back to Resources.
    /// </summary>
    private AssetBundle assetBundle;

    public AssetBundleRes(AssetBundle assetBundle)
    {
        this.assetBundle = assetBundle;
    }

    public Object Load(string name)
    {
        if (assetBundle != null)
        {
            return assetBundle.Load(name);
        }
        // Example: Load("Achievement") with no bundle calls Resources.Load("Data/Achievement").
        return Resources.Load(path + name);
    }

    public Object Load(string name, System.Type type)
    {
        if (assetBundle != null)
        {
            return assetBundle.Load(name, type);
        }
        return Resources.Load(path + name, type);
    }
}
