// Stand-in for the LuaInterface plug-in (Lua for Unity): hands on to NLua 1.7.9; numbers come back as double, as LuaInterface (Lua 5.1) gave them.
using System.Collections;
using System.Linq;
using System.Reflection;

namespace LuaInterface
{
	public class Lua
	{
		readonly NLua.Lua lua = new NLua.Lua();

		public object[] DoFile(string fileName) { return LuaTable.Norm(lua.DoFile(fileName)); }
		public double GetNumber(string fullPath) { return lua.GetNumber(fullPath); }
		public string GetString(string fullPath) { return lua.GetString(fullPath); }
		public LuaTable GetTable(string fullPath) { NLua.LuaTable t = lua.GetTable(fullPath); return t == null ? null : new LuaTable(t); }
		public LuaFunction GetFunction(string fullPath) { NLua.LuaFunction f = lua.GetFunction(fullPath); return f == null ? null : new LuaFunction(f); }
		public LuaFunction RegisterFunction(string path, object target, MethodBase function) { return new LuaFunction(lua.RegisterFunction(path, target, function)); }
	}

	public class LuaTable : IEnumerable
	{
		readonly NLua.LuaTable table;
		internal LuaTable(NLua.LuaTable table) { this.table = table; }

		internal static object Norm(object o) { return o is long l ? (double)l : o is NLua.LuaTable t ? new LuaTable(t) : o is NLua.LuaFunction f ? new LuaFunction(f) : o; }
		internal static object[] Norm(object[] a) { return a == null ? null : a.Select(Norm).ToArray(); }

		public IEnumerator GetEnumerator()
		{
			IDictionaryEnumerator e = table.GetEnumerator();
			while (e.MoveNext()) yield return new DictionaryEntry(Norm(e.Key), Norm(e.Value));
		}
	}

	public class LuaFunction
	{
		readonly NLua.LuaFunction function;
		internal LuaFunction(NLua.LuaFunction function) { this.function = function; }

		public object[] Call(params object[] args) { return LuaTable.Norm(function.Call(args)); }
	}
}
