/*
 * Keeps the asset bundle given at construction and, when base.load() reports failure, fills
 * defaults from it. load() reports true either way.
 */
using UnityEngine;

public class Achievement4Local_Impl : Achievement4Local<Vo_AchParam>
{
    private AssetBundleRes assetBundle;
    public Achievement4Local_Impl(AssetBundleRes assetBundle):base()
    {
        this.assetBundle = assetBundle;
    }
    public override bool load()
    {
        if (!base.load())
            readDefault(assetBundle);
        return true;
    }
}
