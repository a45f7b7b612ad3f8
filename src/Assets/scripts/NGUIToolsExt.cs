/*
 * An extension on List<GameObject>; null entries are skipped, but Clear still removes them.
 */
using System.Collections.Generic;
using UnityEngine;

//NGUITools的补充
public static class NGUIToolsExt
{
	//销毁列表里的UI物体并清空列表:先移出父节点,grid马上重排时就不再算它们
	public static void clearList(this List<GameObject> list)
	{
		foreach (GameObject go in list)
		{
			if (go != null)
			{
				go.transform.parent = null;
				// Destroy takes effect at frame end.
				Object.Destroy(go);
			}
		}
		list.Clear();
	}
}
