/*
 * Returns start-of-game prop definitions from Factory_StartGameProps as cloneVo results.
 */
using System.Collections.Generic;

public class ServiceUnit_StartGameProps : ServiceUnit_Base
{
	public ServiceUnit_StartGameProps(ServiceArchive sa) : base(sa) {}

	/*获取阶段道具列表*/
	public List<Vo_StartGameProps> getStartGameProps()
	{
		List<Vo_StartGameProps> tempList = new List<Vo_StartGameProps>();
		List<Vo_StartGameProps> list = Factory_StartGameProps.instance.getList();
		foreach(Vo_StartGameProps vosP in list)
		{
			tempList.Add(vosP.cloneVo());
		}
		return tempList;
	}
	
	/*根据itemID获取道具信息*/
	public Vo_StartGameProps getStartGameProp(string itemID)
	{
		// Returns null when the factory has no prop with this item id.
		Vo_StartGameProps vo = Factory_StartGameProps.instance.getVo(itemID);
		if(vo != null)
		{
			return vo.cloneVo();
		}
		return null;
	}
	
}
