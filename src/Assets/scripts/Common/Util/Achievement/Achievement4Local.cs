/*
 * Achievement list kept on the device. load replaces the entries with those saved in a JSON file
 * named from the device's unique identifier, save writes the whole list back, and readDefault
 * fills the list from the "Achievement" text asset.
 */
using UnityEngine;

public class Achievement4Local<T> : IAchievement<T>
{
    /// <summary>
    /// Example: an identifier "abc" gives the file name "abc.ach".
    /// </summary>
    private static string FileName = SystemInfo.deviceUniqueIdentifier + ".ach";

    public override bool load()
    {
        Achievement4Local<T> l = JsonTooles.readFromFile<Achievement4Local<T>>(FileName);
        // A missing, unreadable or empty save leaves the current entries untouched and returns
        // false.
        if (null != l && l.Count > 0)
        {
            Clear();
            foreach (Vo_Achievement<T> va in l)
            {
                Add(va);
            }
            return true;
        }
        return false;
    }

    public override void readDefault(AssetBundleRes assetBundle)
    {
        // A null AssetBundleRes does nothing, while a wrapper with no bundle loads the asset from
        // Resources instead.
        if (null != assetBundle)
        {
            TextAsset ta = assetBundle.Load("Achievement") as TextAsset;
            readDefault(ta.text);
            ta = null;
        }
    }

    private void readDefault(string ta)
    {
        Achievement4Local<T> l = JsonTooles.read<Achievement4Local<T>>(ta);
        // Clear runs before the loop, so the defaults replace the entries rather than being
        // appended.
        Clear();
        foreach (Vo_Achievement<T> va in l)
        {
            Add(va);
        }
    }

    public override bool save()
    {
        JsonTooles.write2File(this, FileName);
        // Returns true whatever write2File does.
        return true;
    }
}
