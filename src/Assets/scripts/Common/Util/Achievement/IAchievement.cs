/*
 * List of achievements with lookup by id, unlocking, and wrapping into info objects; subclasses
 * supply load, save and readDefault.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class IAchievement<T> : List<Vo_Achievement<T>>, IReadDefault, ISaveLoad
{
	public abstract bool load();
	public abstract bool save();
    public abstract void readDefault(AssetBundleRes assetBundle);

	public bool isUnLocked(int id)
	{
		foreach (Vo_Achievement<T> va in this)
		{
			// The first entry with this id decides the result, and an unknown id reads as locked.
			if (va.id == id)
			{
				return va.isUnlock;
			}
		}
		return false;
	}

	public void unLock(int id)
	{
		foreach (Vo_Achievement<T> va in this)
		{
			// Every entry with a matching id is unlocked, and an unknown id changes nothing.
			if (va.id == id)
			{
				va.isUnlock = true;
			}
		}
	}

    public List<Vo_AchievementInfo<T>> getAchievement()
    {
        // Builds a new list in the same order, with one Vo_AchievementInfo per entry.
        List<Vo_AchievementInfo<T>> l = new List<Vo_AchievementInfo<T>>();
        foreach (Vo_Achievement<T> va in this)
        {
            l.Add(new Vo_AchievementInfo<T>(va));
        }
        return l;
    }
}
