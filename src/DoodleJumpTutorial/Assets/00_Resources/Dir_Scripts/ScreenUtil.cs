/*
 * Maps a screen size key to a scaling factor. initParamK rebuilds the table, and getParamK looks
 * up height_width, falling back to 1.
 */
using System.Collections;
using UnityEngine;

public class ScreenUtil
{
    private static Hashtable kMap = new Hashtable();

    public static void initParamK()
    {
        // A new table on each call keeps Add from throwing on duplicate keys if initParamK runs
        // twice.
        kMap = new Hashtable();

        kMap.Add("800_480", 1f);
        kMap.Add("1280_720", 1f);
        kMap.Add("480_320", 1f);
        kMap.Add("854_480", 1f);
        kMap.Add("960_540", 1f);//HUAW
        kMap.Add("1920_1080", 1f); //三星
        kMap.Add("1280_800", 1f);
        kMap.Add("1184_720", 1f);

        kMap.Add("320_240", 1f);
        kMap.Add("960_640", 1f);
        kMap.Add("1136_640", 1f);
    }

    public static float getParamK(int height, int width)
    {
        // Every entry and the fallback are 1, so the result is always 1.
        string key = height + "_" + width;

        object v = kMap[key];
        if (v != null)
        {
            return float.Parse(v.ToString());
        }
        else
        {
            return 1;
        }
    }
    

}
