using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Base for leaderboard requests. Each request cancels all coroutines on this component before
/// posting.
/// </summary>
public class Top_Base<T> : MonoBehaviour
{
    public const string TypeID_Friends = "TypeID_Friends";
    public const string TypeID_AllTop = "TypeID_AllTop";
    public const string TypeID_Location = "TypeID_Location";
    public const string TypeID_PK = "TypeID_PK";
    public const string TypeID_LastWk = "TypeID_lastWeekTop10";
    
    public delegate void Top_Done(IList<Vo_Top<T>> data);

    public delegate void GetAimInfo_Done(Vo_Response_GetAimInfo data);

    public delegate void SubmitTop_Done(Vo_RR_Submited<T> data);

    public delegate void Top_Failed();


    public string Url_Submit;
    public string Url_GetTopInfo;
    public string Url_GetAimInfo;
    public string Url_LoadOnlineNum;
    public string Url_RequestFrendsNum;
    public string Url_RequestSecurityCode;
    public string Url_SendPhoneCode;
    public string Url_RequestLuckNames;

    /// <summary>
    /// Static per closed type T and shared by loadAimInfo and loadTop. Starting either request
    /// makes the other's pending response stale.
    /// </summary>
    private static string requestCode=null;
    public delegate void OnStopNetWorking();
    /// <summary>
    /// Static per closed type T; it runs whenever any instance stops networking.
    /// </summary>
    public static OnStopNetWorking onStopNetWorking;

    // Use this for initialization
    public void Start()
    {
        
    }
    
	// Update is called once per frame
	void Update () {
	
	}

    public void loadAimInfo(string topId, string playerID,GetAimInfo_Done gtd, Top_Failed gtf)
    {
        if (!string.IsNullOrEmpty(Url_GetAimInfo))
        {
             // A fresh code per request lets older replies be recognised and dropped.
             requestCode = System.Guid.NewGuid().ToString();

            WWWForm wf=new WWWForm();
            wf.AddField("playerId", playerID);
            wf.AddField("topId", topId);
            wf.AddField("requestCode", requestCode);

            // Stopping after building the form is fine, because requestCode is already replaced.
            stopAllNetworking();
            StartCoroutine(loadAimAction(gtd, gtf, wf));
        }
        else
        {
            Logcat.LogError("没有设置排行榜查询地址！！！");
        }
    }

    IEnumerator loadAimAction(GetAimInfo_Done gtd, Top_Failed gtf, WWWForm wf)
    {
        return WebUtil.http(Url_GetAimInfo,
            wf, (www) =>
            {
                Logcat.LogWarning("loadAimAction done!");
                if (gtd != null)
                {
                    string data = ZipUtil.Uncompress2Str(www.bytes);

                    if (!string.IsNullOrEmpty(data))
                    {
                        Vo_Response_GetAimInfo v = JsonTooles.read<Vo_Response_GetAimInfo>(data);
                        // A null or stale reply only logs, and neither callback runs.
                        if(v!=null && v.requestCode == requestCode)
                        {
                            gtd(v);
                        }
                        else
                        {
                            Logcat.LogWarning("搞了个过期的数据！！！！");
                        }
                    }
                }
            }, (www) =>
            {
                Logcat.LogWarning("loadAimAction error!");
                if (gtf != null)
                {
                    gtf();
                }
            }, (www) =>
            {
            });
    }

	protected void loadTop(string topID, string topType,string playerid,  Vo_Location vl,Top_Done gtd, Top_Failed gtf,string socialType)
    {
        if (!string.IsNullOrEmpty(Url_GetTopInfo))
        {
            stopAllNetworking();
            requestCode = System.Guid.NewGuid().ToString();
            Vo_RP_GetTops rp = new Vo_RP_GetTops(requestCode);
            rp.topTypeId = topType;
            rp.playerId = playerid;
            rp.topId = topID;
            rp.snsType = socialType;

            if (vl != null)
            {
                Vo_RP_GetTops.setLocation(rp, vl);
            }

            string wf = JsonTooles.write(rp);
            byte[] dataByte = ZipUtil.CompressIt(wf);
            // Only the newest requestCode is accepted by loadAction.
            StartCoroutine(loadAction(gtd, gtf, dataByte));
        }
    }

    private IEnumerator loadAction(Top_Done gtd, Top_Failed gtf,byte[] dataByte)
    {
        return WebUtil.http(Url_GetTopInfo,
            dataByte, (www) =>
            {
                if (gtd != null)
                {
                    string data= ZipUtil.Uncompress2Str( www.bytes);
                    
                    if (!string.IsNullOrEmpty(data))
                    {
                        Vo_Response_Top<T> vrt = JsonTooles.read<Vo_Response_Top<T>>(data);
                        bool aim = vrt.data != null && vrt.data.Count > 0;
                        // Together with the first check, aim is always true. So only the
                        // requestCode comparison can reject a response.
                        aim |= (vrt.data == null||vrt != null && vrt.data.Count<1);
                        if (aim && vrt.requestCode == requestCode)
                        {
                            gtd(vrt.data);
                        }
                        else
                        {
                            Logcat.LogWarning(Url_GetTopInfo + " get null");
                        }
                    }
                }
            }, (www) =>
            {
                if (gtf != null)
                {
                    gtf();
                }
            }, (www) =>
            {
            });
    }

    /// <summary>
    /// Submit sends no requestCode, so any submit response reaches gtd.
    /// </summary>
    public void submit(Vo_Top<T> submitData, Vo_Location vl, SubmitTop_Done gtd, Top_Failed gtf)
    {
        if (!string.IsNullOrEmpty(Url_Submit))
        {
            Vo_RP_Submit rpss = new Vo_RP_Submit(submitData);
            
            if (vl != null)
            {
                // Vo_RP_Submit extends Vo_Top<object>, so the object version of setLocation
                // applies.
                Vo_Top<object>.setLocation(rpss, vl);
            }

            string wf = JsonTooles.write(rpss);
            byte[] dataByte = ZipUtil.CompressIt(wf);
            stopAllNetworking();
            StartCoroutine(submitAction(gtd, gtf, dataByte));
        }
        else
        {
            Logcat.LogError("没有设置更新地址！！！");
        }
    }

    private IEnumerator submitAction(SubmitTop_Done gtd, Top_Failed gtf, byte[] dataByte)
    {
        return WebUtil.http(Url_Submit,
            dataByte, (www) =>
            {
                if (gtd != null)
                {
                    string data = ZipUtil.Uncompress2Str(www.bytes);
                    if (!string.IsNullOrEmpty(data))
                    {
                        Vo_RR_Submited<T> rpss = JsonTooles.read<Vo_RR_Submited<T>>(data);
                        gtd(rpss);
                    }
                }
            }, (www) =>
            {
                // The error is only logged, and gtf receives no detail.
                Logcat.LogError(www.error);
                if (gtf != null)
                {
                    gtf();
                }
            }, (www) =>
            {
            });
    }

    
    public void stopAllNetworking()
    {
        // Cancels every coroutine on this MonoBehaviour, not only network ones.
        StopAllCoroutines();
        if (onStopNetWorking != null)
        {
            onStopNetWorking();
        }
    }
}
