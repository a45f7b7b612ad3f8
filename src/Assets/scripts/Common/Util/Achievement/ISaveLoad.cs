//本地存取
public interface ISaveLoad
{
	bool load();
	bool save();
}
