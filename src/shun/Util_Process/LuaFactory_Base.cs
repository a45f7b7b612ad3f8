/*
 * Writes Lua text assets from an asset bundle to persistentDataPath as name.lua files, then
 * registers a Lua_RALLEZO under each written name in luaMap. A bare package.path of "?.lua" in a
 * script is rewritten to point at that directory.
 */
using System;
using System.IO;

using System.Collections;
using System.Collections.Generic;


using UnityEngine;

 
public class LuaFactory_Base
{
	private const	string PackagePath = @"package.path=""?.lua""";
	private const	string PackagePath_True = @"package.path=""{0}/?.lua""";


	protected Hashtable luaMap = new Hashtable();
	
	public void export2DataPath(AssetBundleRes assetBundle, string[] luaNames)
	{
		//预存属性文件名列表
		List<string> validname = new List<string>();
		
		
		foreach(string name in luaNames)
		{ 
            TextAsset data = assetBundle.Load(name) as TextAsset;

            if (data != null && !string.IsNullOrEmpty(data.text))
			{
				export(data.text, name);
				
				validname.Add(name);
			}
		}
		
		// Names whose asset was missing or empty are not registered. A name already in luaMap,
		// from a repeated call or a duplicate in luaNames, makes Hashtable.Add throw.
		foreach(string fileName in validname)
		{
			luaMap.Add(fileName , new Lua_RALLEZO(fileName));
		}
	}
	
	private void export(string data, string fileName)
	{
		string 				path = Application.persistentDataPath + "/" +  fileName + ".lua";
		
		// Deleting first keeps OpenOrCreate from leaving trailing bytes of a longer old file.
		File.Delete(path);
		
		using(FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
		{
			using(StreamWriter sw=new StreamWriter(fs))
			{
				
				sw.BaseStream.Seek(0, SeekOrigin.Begin);
				
				// For a data directory D, package.path="?.lua" becomes package.path="D/?.lua", so
				// require looks in the export directory.
				if(data.Contains(PackagePath))
				{
					string v = string.Format(PackagePath_True, Application.persistentDataPath);
					data =	data.Replace(PackagePath, v);
				}
				
				
				
				sw.Write(data);
				sw.Flush();
				
			}
		}
	}
}
