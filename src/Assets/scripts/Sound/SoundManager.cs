/*
 * Keeps audio state in static fields instead of playing anything: the current music and its
 * volume, whether effects are on, the last effect and the looping ones. The volume and the effect
 * switch start from PlayerPrefs keys, where the stored string "close" means off.
 */
using System.Collections.Generic;
using UnityEngine;

//音乐和音效:没有声卡,播放即记下状态(在放的音乐,音量,音效开关,循环音效);设置窗口读写PlayerPrefs的PNM_BgSoundKey/PNM_SoundEffectKey
public class SoundManager
{
	public static string currMusic;//在放的音乐
	/// <summary>
	/// Any stored value other than "close", including an empty one, gives full volume.
	/// </summary>
	public static float currMusicVolume = PlayerPrefs.GetString("PNM_BgSoundKey").Equals("close") ? 0f : 1f;
	public static bool soundEffectOpen = !PlayerPrefs.GetString("PNM_SoundEffectKey").Equals("close");
	public static string lastSound;//最近放的音效
	public static List<string> loopSounds = new List<string>();//在循环的音效

	public static void PlayMusic(string name)
	{
		currMusic = name;
	}

	public static void stopMusic()
	{
		currMusic = null;
	}

	public static void setCurrMusicVolume(float volume)
	{
		// Volumes outside 0–1 are clamped, so 1.5 is stored as 1.
		currMusicVolume = Mathf.Clamp01(volume);
	}

	//音效开关跟设置里的一致;关了就停掉循环音效
	public static void setSoundEffectOpenState()
	{
		soundEffectOpen = !PlayerPrefs.GetString("PNM_SoundEffectKey").Equals("close");
		if (!soundEffectOpen)
		{
			loopSounds.Clear();
		}
	}

	//音效关着或没有名字(CCalcSound节流)时不放
	public static void PlaySound(string name)
	{
		if (soundEffectOpen && !string.IsNullOrEmpty(name))
		{
			lastSound = name;
		}
	}

	public static void PlayLoopSound(string name)
	{
		// A name is kept at most once, and nothing is added while effects are off.
		if (soundEffectOpen && !loopSounds.Contains(name))
		{
			loopSounds.Add(name);
		}
	}

	public static void stopLoopSound(string name)
	{
		loopSounds.Remove(name);
	}
}
