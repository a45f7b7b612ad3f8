/*
 * Helpers for web requests. dl starts a WebClient file download with a completion handler. The
 * http and httpGet coroutines create a WWW and wait on it, then call onF when it reports an error,
 * onDone when it is done, or onL otherwise, and finally yield the request once more. The shorter
 * http overloads run the full form overload as a nested coroutine with null callbacks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;

public class WebUtil
{
    /// <summary>
    /// Each delegate receives the WWW itself, so callers read text, error or progress from it.
    /// </summary>
    public delegate void OnDone(WWW www);

    public delegate void OnLoading(WWW www);

    public delegate void OnFailed(WWW www);

    public WebUtil()
	{
	}

	public static void dl(string url,string path,AsyncCompletedEventHandler aceh)
	{
		WebClient webClient=new WebClient();
		try
		{
			// An invalid url makes the Uri constructor throw. The message is logged, nothing is
			// thrown to the caller, and aceh is never attached.
			System.Uri document=new System.Uri(url);
			webClient.DownloadFileCompleted+=aceh;
			webClient.DownloadFileAsync(document,path);
		}
		catch(Exception ex)
		{
			Logcat.LogError(ex.Message);
		}
		finally
		{
			webClient.Dispose();
		}
	}

    public static IEnumerator http(string url, WWWForm form)
    {
        // The full overload skips null callbacks, so this call only performs the request.
        yield return http(url, form, null, null, null);
    }

    public static IEnumerator http(string url, WWWForm form, OnDone onDone, OnFailed onF)
    {
        yield return http(url, form, onDone, onF, null);
    }


    public static IEnumerator http(string url, byte[] data, OnDone onDone, OnFailed onF, OnLoading onL)
    {
        // Sending a body with these headers makes WWW issue a POST with the raw bytes as an octet
        // stream.
        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "application/octet-stream");
        WWW www;
        www = new WWW(url, data, headers);

        while (true)
        {
            // Yielding a WWW suspends the coroutine until the request finishes.
            yield return www;
            // The error is checked before isDone, so a request that finished with an error goes
            // only to onF.
            if (!String.IsNullOrEmpty(www.error))
            {
                if (null != onF)
                {
                    onF(www);
                }
                break;
            }
            else if (www.isDone)
            {
                if (null != onDone)
                {
                    onDone(www);
                }
                break;
            }
            else
            {
                Logcat.Log("Progress: " + www.uploadProgress);
                if (null != onL)
                {
                    onL(www);
                }
            }
        }
        // Gives an enclosing coroutine the finished request once more before this one ends.
        yield return www;
    }


    public static IEnumerator http(String url, WWWForm form, OnDone onDone, OnFailed onF, OnLoading onL)
    {
        WWW www = null;
        // A null form gives a plain GET; a form gives a POST of its fields.
        if (null != form)
        {
            www = new WWW(url, form);
        }
        else
        {
            www = new WWW(url);
        }

        while (true)
        {
            yield return www;
            if (!String.IsNullOrEmpty(www.error))
            {
                if (null != onF)
                {
                    onF(www);
                }
                break;
            }
            else if (www.isDone)
            {
                if (null != onDone)
                {
                    onDone(www);
                }
                break;
            }
            else
            {
                if (null != onL)
                {
                    onL(www);
                }
            }
        }
        yield return www;
    }

    public static IEnumerator httpGet(String url, OnDone onDone, OnFailed onF, OnLoading onL, bool isCache, int ver)
    {
        WWW www = null;
        // With isCache, Unity's cache is keyed by url and ver, so a higher ver forces a fresh
        // download.
        if (!isCache)
        {
            www = new WWW(url);
        }
        else
        {
            www = WWW.LoadFromCacheOrDownload(url, ver);
        }
        while (true)
        {
            yield return www;
            if (!String.IsNullOrEmpty(www.error))
            {
                if (null != onF)
                {
                    onF(www);
                }
                break;
            }
            else if (www.isDone)
            {
                if (null != onDone)
                {
                    onDone(www);
                }
                break;
            }
            else
            {
                if (null != onL)
                {
                    onL(www);
                }
            }
        }
        yield return www;
    }
}
