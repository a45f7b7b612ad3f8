/*
 * Lazily created singleton that loads the audio assets of one Resources folder and sorts them by
 * name into two dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

//声音资源:Resources下folder里的声音(这里是空白占位),名字以prefix开头的是音乐,其余是音效
public class SoundEffectManager
{
	private static SoundEffectManager s_Instance;
	public Dictionary<string, Object> musics = new Dictionary<string, Object>();
	public Dictionary<string, Object> sounds = new Dictionary<string, Object>();

	public static SoundEffectManager instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new SoundEffectManager();
			}
			return s_Instance;
		}
	}

	public void loadSounds(string folder, string prefix)
	{
		// An asset goes to musics if its name starts with prefix, and to sounds otherwise. A
		// repeated name overwrites the earlier entry, and nothing is cleared between loads.
		foreach (Object o in Resources.LoadAll(folder))
		{
			(o.name.StartsWith(prefix) ? musics : sounds)[o.name] = o;
		}
	}
}
