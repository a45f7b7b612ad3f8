//从资源包读默认数据
public interface IReadDefault
{
	void readDefault(AssetBundleRes assetBundle);
}
