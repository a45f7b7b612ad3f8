/*
 * Loads the string table for the device language into a static map and serves lookups and the
 * target font from the scene's instance. initStringMap is static and picks currLanguage. Awake
 * publishes the instance and chooses font_aim from that language. If initStringMap has not run
 * yet, currLanguage is null and font_en is used. Lookups return the key itself when no entry
 * exists.
 */
using System;
using System.Collections;

using UnityEngine;

public class StrLoader : MonoBehaviour
{
	public const string Language_CN = "Chinese";
	public const string Language_EN = "English";

	public static StrLoader  instance = null;

	public static string currLanguage = null;

    private static Hashtable stringMap = new Hashtable();

	public const	string path_cn = "strings_cn";
	public const	string path_en = "strings_en";

	public const	string path_res = "Data/";

	public UIFont font_cn;
	public UIFont font_en;

	public UIFont font_aim;

    void Awake()
    {
        instance = this;

		font_aim = currLanguage == Language_CN ? font_cn : font_en;
    }

	void Start()
    {

    }

	void Update()
    {

    }

	public static	void	initStringMap(AssetBundleRes assetBundle)
    {
		currLanguage = getLanguage();

		stringMap.Clear();

		// The fallback order is: the language file in the bundle, the Chinese file in the bundle,
		// then Resources "Data/" plus the language path, and finally the Chinese file in
		// Resources.
		string path = currLanguage == Language_CN ? path_cn : path_en;
        TextAsset data = null;
        data = assetBundle.Load(path, typeof(TextAsset)) as TextAsset;

        if (data == null)
        {
            data = assetBundle.Load(path_cn, typeof(TextAsset)) as TextAsset;
        }

        if (data == null)
        {
            data = Resources.Load(path_res + path, typeof(TextAsset)) as TextAsset;

            if (data == null)
            {
                data = Resources.Load(path_res + "strings_cn", typeof(TextAsset)) as TextAsset;
            }
        }

        if (data != null && !string.IsNullOrEmpty(data.text))
        {
			// Each non-blank line is "key#value", and text after a second '#' is dropped. A line
			// without '#' throws on ss2[1], and a repeated key makes Hashtable.Add throw, which
			// leaves the cleared map only partly filled.
			string[] ss = data.text.Trim().Split('\n');

			foreach(string s in ss)
			{
				string l = s.Trim();
				
				if(!string.IsNullOrEmpty(l))
				{
					string[] ss2 = l.Split ('#');

					stringMap.Add(ss2[0], ss2[1]);
				}
			}
		}

		data = null;
	}

	private static	string	getLanguage()
	{
		// Only a system language of exactly "English" selects English; every other language uses
		// Chinese.
		if(Application.systemLanguage.ToString() == Language_EN)
        {
			return Language_EN;
		}

		return Language_CN;
	}

    public string getString(string key)
    {
        // A null or empty key comes back unchanged.
        if (!string.IsNullOrEmpty(key) && stringMap.ContainsKey(key))
        {
            return stringMap[key].ToString().Trim();
        }

        return key;
    }
	#region 
	/// <summary>
	/// Integer division truncates: 999 gives "999", 4500 puts 4 into FTL_S5's format, and 25000
	/// puts 2 into FTL_S6's. Negative values are below 1000 and print plainly.
	/// </summary>
	public  string	FormatLargeNumber(int theNum)
	{

		if (theNum < 1000) 
		{
			return theNum.ToString();
		}
		if (theNum >= 1000 && theNum < 10000) 
		{
			theNum = theNum/1000;
			return string.Format(instance.getString("FTL_S5"), theNum);
		} 
		

		theNum = theNum/10000;
		return string.Format(instance.getString("FTL_S6"),theNum);
	}
	#endregion
}
