/*
 * Fetches a JSON list of bulletins from Url_Bulletin, keeps the last parsed list, and reports it
 * with a flag saying whether it holds a forced bulletin not yet shown. forceShow records every
 * forced bulletin in that list as shown in PlayerPrefs, so later loads of the same ids report
 * false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BulletinLoader : MonoBehaviour
{
    public delegate void BL_Done(List<Vo_Bulletin> data, bool isForce);

    public delegate void BL_Failed();

    /// <summary>
    /// Prefix for per-bulletin keys: id "7" gives "BulletinLoader_7".
    /// </summary>
    private const string key = "BulletinLoader_";

    public string Url_Bulletin;

    private List<Vo_Bulletin> dataBuff;

    public static BulletinLoader instance = null;

    private void Start()
    {
        instance = this;
    }

    private void Update()
    {

    }

    /// <summary>
    /// 读取资源公告
    /// </summary>
    public void load(BL_Done gtd, BL_Failed gtf)
    {

        // An empty URL starts nothing and calls neither callback.
        if (!string.IsNullOrEmpty(Url_Bulletin))
        {
            StartCoroutine(loadBulletin(Url_Bulletin, gtd, gtf));
        }
    }

    public void stopLoad()
    {
        // Stops every coroutine on this component, not only bulletin loads.
        StopAllCoroutines();
    }

    public void forceShow()
    {
        // Does nothing until a successful load has filled dataBuff.
        if (null != dataBuff)
        {
            foreach (Vo_Bulletin vb in dataBuff)
            {
                if (vb.isForce == 1)
                {
                    PlayerPrefs.SetInt(key + vb.id, 1);
                }
            }
        }
    }

    private IEnumerator loadBulletin(string url, BL_Done gtd, BL_Failed gtf)
    {
        // Returns the httpGet enumerator itself, so StartCoroutine runs it directly; caching is
        // off.
        return WebUtil.httpGet(url, delegate (WWW www)
        {
            // Empty response text calls neither gtd nor gtf.
            if (null != gtd && !string.IsNullOrEmpty(www.text))
            {
                string datastr = www.text.Trim();
                List<Vo_Bulletin> data = JsonTooles.read<List<Vo_Bulletin>>(datastr);
                // Kept so that forceShow can mark these bulletins later.
                dataBuff = data;
                gtd(data, isForce(data));
            }
        }, delegate (WWW www)
        {
            Logcat.LogError(www.error);
            if (null != gtf)
            {
                gtf();
            }
        }, delegate (WWW www)
        {
        }, false, 0);
    }

    private static WebUtil.OnLoading jt;

    /// <summary>
    /// 是否强制显示
    /// </summary>
    private bool isForce(List<Vo_Bulletin> data)
    {
        foreach (Vo_Bulletin vb in data)
        {
            // Only bulletins with isForce 1 count, and only while their key is still 0.
            if (vb.isForce == 1)
            {
                //查看缓存，若没有缓存则是强制显示
                if (PlayerPrefs.GetInt(key + vb.id, 0) == 0)
                {
                    return true;
                }
            }
        }
        // No forced bulletin, or all of them already shown, gives false.
        return false;
    }
}
