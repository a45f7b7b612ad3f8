/*
 * Newtonsoft.Json string helpers, plus file helpers under Application.persistentDataPath that
 * reuse them.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

//JSON读写;文件在persistentDataPath下
public class JsonTooles
{
	public static T read<T>(string json)
	{
		return JsonConvert.DeserializeObject<T>(json);
	}

	public static string write(object obj)
	{
		return JsonConvert.SerializeObject(obj);
	}

	//文件不存在时返回default(T)
	public static T readFromFile<T>(string fileName)
	{
		string path = Path.Combine(Application.persistentDataPath, fileName);
		if (!File.Exists(path))
		{
			// A missing file yields null for classes and a zeroed value for structs, not an
			// exception.
			return default(T);
		}
		return read<T>(File.ReadAllText(path));
	}

	public static void write2File(object obj, string fileName)
	{
		// Overwrites any existing file of that name.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), write(obj));
	}
}
