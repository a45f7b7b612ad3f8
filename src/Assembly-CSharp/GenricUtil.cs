/*
 * Forwards to DevTools.copy; T only types dst, while src stays an untyped object.
 */
using System;

//泛型工具
public class GenricUtil
{
	//把src里与T同名的字段复制给dst(src可以是T的另一个泛型版本,如Vo_Top<Vo_TopData>复制给Vo_Top<object>)
	public static void copy<T>(object src, T dst)
	{
		DevTools.copy(src, dst);
	}
}
