//新玩家名字的后缀(玩家名=常量表的playerName+后缀)
public class Factory_Name
{
	private static Factory_Name s_Instance;

	public static Factory_Name instance
	{
		get
		{
			// Built on the first read of instance, then reused.
			if (s_Instance == null)
			{
				s_Instance = new Factory_Name();
			}
			return s_Instance;
		}
	}

	//6位随机数字
	public string getName()
	{
		// The bounds pass unchanged to RamdonFactory; the number comes back as decimal text.
		return RamdonFactory.instance().getRandomGUID(100000, 1000000).ToString();
	}
}
