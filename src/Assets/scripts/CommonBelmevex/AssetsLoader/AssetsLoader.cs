/*
 * Downloads an asset bundle after a version check. checkAndLoadFromNet fetches a version number,
 * or on a carrier data connection takes the last stored one, and then starts loadFromNet_IE with
 * it. A version below 1 hands onLoadDone a wrapper with no bundle, so assets come from Resources.
 * onLoadDone must be set before loading, because the version-below-1 path calls it without a null
 * check.
 */
using System.Collections;
using UnityEngine;

public class AssetsLoader : MonoBehaviour
{
    public delegate void OnLoadChecked(int assetVerCode);

    public delegate void OnLoadDone(AssetBundleRes assetBundle);

    public delegate void OnLoading(WWW www);

    public delegate void OnLoadError(string message);

    private const string Key_NewestVer = "Key_NewestVer";

    private const string Key_TheFirst = "Key_TheFirst";

    public OnLoadError onLoadError;

    public OnLoadDone onLoadDone;

    public OnLoading onLoading;

    /// <summary>
    /// Set in Start, so it is null until this component's Start has run.
    /// </summary>
    public static AssetsLoader instance = null;

    private void Start()
    {
        instance = this;
    }

    private void Update()
    {

    }

    public void checkAndLoadFromNet(Vo_AssetsCheck ac)
    {
        // If either URL is empty, nothing starts and no callback runs.
        if (!string.IsNullOrEmpty(ac.Url_Res) && !string.IsNullOrEmpty(ac.Url_VerCheck))
        {
            // On carrier data, the version request is answered from PlayerPrefs without waiting
            // for the network.
            bool is2G = Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
            StartCoroutine(checkFromNet_IE(ac.Url_VerCheck, delegate (int assetVerCode)
            {
                Logcat.LogError("assetVerCode = " + assetVerCode);
                StartCoroutine(loadFromNet_IE(ac.Url_Res, assetVerCode));
            }, is2G));
        }
    }

    private IEnumerator checkFromNet_IE(string verCheckUrl, OnLoadChecked olc, bool is2G)
    {
        WWW www = new WWW(verCheckUrl);
        if (is2G && null != olc)
        {
            // Defaults to 0 when no version was ever stored, which loadFromNet_IE treats as no
            // bundle.
            int result = PlayerPrefs.GetInt(Key_NewestVer, 0);
            olc(result);
        }
        else
        {
            while (true)
            {
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    if (null != olc)
                    {
                        // A failed check falls back to the last stored version.
                        int result = PlayerPrefs.GetInt(Key_NewestVer, 0);
                        olc(result);
                    }
                    break;
                }
                else if (www.isDone)
                {
                    if (null != olc)
                    {
                        int result = 0;
                        // Text that is not an integer leaves result at 0, which is still stored
                        // and passed on.
                        int.TryParse(www.text, out result);
                        PlayerPrefs.SetInt(Key_NewestVer, result);
                        olc(result);
                    }
                    break;
                }
            }
        }

        yield return null;
    }

    public void loadFromNet(string url, int assetVerCode)
    {
        StartCoroutine(loadFromNet_IE(url, assetVerCode));
    }

    private IEnumerator loadFromNet_IE(string url, int assetVerCode)
    {
        // Versions of 0 and below skip the download.
        if (assetVerCode < 1)
        {
            onLoadDone(new AssetBundleRes(null));
        }
        else
        {
            // Unity caches by url and version, so the same version is read from the cache and a
            // higher one is downloaded.
            WWW www = WWW.LoadFromCacheOrDownload(url, assetVerCode);
            while (true)
            {
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    if (null != onLoadError)
                    {
                        onLoadDone(new AssetBundleRes(null));
                    }
                    break;
                }
                else if (www.isDone)
                {
                    if (null != onLoadDone)
                    {
                        // The bundle is wrapped so that later loads go through AssetBundleRes.
                        onLoadDone(new AssetBundleRes(www.assetBundle));
                    }
                    break;
                }
                else
                {
                    if (null != onLoading)
                    {
                        onLoading(www);
                    }
                }
            }
        }


        yield return null;
    }
}
