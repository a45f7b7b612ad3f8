/*
 * Sends chat requests to a server and hands the parsed replies to callers. Each request method
 * turns its client object into JSON, compresses it, stops every coroutine on this component, then
 * starts a coroutine that posts the bytes through WebUtil.http. On success, the handler
 * decompresses the reply, reads the list wrapper that matches the request, and passes its listData
 * to the done delegate. On failure, it calls the failed delegate. Because each new request stops
 * the others, one component runs at most one request at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Talk_Base<T> : MonoBehaviour
{
    /// <summary>
    /// Receives the list from the load-all and send-all replies.
    /// </summary>
    public delegate void Talk_All_Done(List<Vo_Chat_Info> data);

    /// <summary>
    /// Receives the message-board list from the to-me request.
    /// </summary>
    public delegate void Talk_One_Done(List<Vo_Chat_MessageBoard_Info> data);

    /// <summary>
    /// Receives message details from both the send-to-other and the private requests.
    /// </summary>
    public delegate void Talk_PrivateTalk_Done(List<Vo_Chat_MessageInfo> data);

    public delegate void Talk_Failed();

    /// <summary>
    /// These public fields are serialized by Unity, so each endpoint is set on the component.
    /// </summary>
    public string Url_GetTalkAllInfo;

    public string Url_SendTalkAllInfo;

    public string Url_GetTalkOne_ToMe_Info;

    public string Url_GetTalkOne_SendToOther_Info;

    public string Url_GetPrivateTalk_onePeoper_Info;

    public delegate void OnStopNetWorking();

    /// <summary>
    /// A static hook that runs whenever any instance calls stopAllNetworking; it is shared by every
    /// component of the same closed type T.
    /// </summary>
    public static OnStopNetWorking onStopNetWorking = null;

    /// <summary>
    /// Posts the compressed request to Url_GetTalkAllInfo; loadAction parses the reply as a
    /// Vo_Chat_ToClient list.
    /// </summary>
    protected void loadAllTalk(Talk_All_Done gtd, Talk_Failed gtf, Vo_Chat_FromClient vo_cf)
    {
        if (!string.IsNullOrEmpty(Url_GetTalkAllInfo))
        {
            // Stopping first halts any earlier request coroutine on this component before the new
            // one starts.
            stopAllNetworking();
            string wf = JsonTooles.write(vo_cf);
            // The request body is compressed JSON, and loadAction decompresses the reply with
            // Uncompress2Str, so both sides must use ZipUtil's format.
            byte[] dataByte = ZipUtil.CompressIt(wf);
            StartCoroutine(loadAction(gtd, gtf, Url_GetTalkAllInfo, dataByte));
        }
    }

    /// <summary>
    /// Sends the same payload type as loadAllTalk but posts it to Url_SendTalkAllInfo; the reply is
    /// handled exactly like a load-all reply.
    /// </summary>
    protected void sendAllTalk(Talk_All_Done gtd, Talk_Failed gtf, Vo_Chat_FromClient vo_cf)
    {
        if (!string.IsNullOrEmpty(Url_GetTalkAllInfo))
        {
            stopAllNetworking();
            string wf = JsonTooles.write(vo_cf);
            byte[] dataByte = ZipUtil.CompressIt(wf);
            StartCoroutine(loadAction(gtd, gtf, Url_SendTalkAllInfo, dataByte));
        }
    }

    /// <summary>
    /// Posts to Url_GetTalkOne_ToMe_Info; loadActionBackTalk parses the reply as a message-board
    /// list.
    /// </summary>
    protected void loadTalkOne_toMe(Talk_One_Done gtd, Talk_Failed gtf, Vo_Chat_Message_FromClient vo_cmfc)
    {
        if (!string.IsNullOrEmpty(Url_GetTalkAllInfo))
        {
            stopAllNetworking();
            string wf = JsonTooles.write(vo_cmfc);
            byte[] dataByte = ZipUtil.CompressIt(wf);
            StartCoroutine(loadActionBackTalk(gtd, gtf, Url_GetTalkOne_ToMe_Info, dataByte));
        }
    }

    /// <summary>
    /// Posts to Url_GetTalkOne_SendToOther_Info; the reply is parsed as message details.
    /// </summary>
    protected void loadTalkOne_SendtoOther(Talk_PrivateTalk_Done gtd, Talk_Failed gtf, Vo_Chat_Message_FromClient vo_cmfc)
    {
        if (!string.IsNullOrEmpty(Url_GetTalkAllInfo))
        {
            stopAllNetworking();
            string wf = JsonTooles.write(vo_cmfc);
            byte[] dataByte = ZipUtil.CompressIt(wf);
            StartCoroutine(loadActionSendTalk(gtd, gtf, Url_GetTalkOne_SendToOther_Info, dataByte));
        }
    }

    /// <summary>
    /// Same flow as loadTalkOne_SendtoOther, differing only in posting to
    /// Url_GetPrivateTalk_onePeoper_Info.
    /// </summary>
    protected void loadTalk_Private(Talk_PrivateTalk_Done gtd, Talk_Failed gtf, Vo_Chat_Message_FromClient vo_cmfc)
    {
        if (!string.IsNullOrEmpty(Url_GetTalkAllInfo))
        {
            stopAllNetworking();
            string wf = JsonTooles.write(vo_cmfc);
            byte[] dataByte = ZipUtil.CompressIt(wf);
            StartCoroutine(loadActionSendTalk(gtd, gtf, Url_GetPrivateTalk_onePeoper_Info, dataByte));
        }
    }

    /// <summary>
    /// Returns WebUtil.http's enumerator for StartCoroutine to run, with one handler for success,
    /// one for failure, and an empty third handler.
    /// </summary>
    IEnumerator loadAction(Talk_All_Done gtd, Talk_Failed gtf, string url, byte[] dataByte)
    {
        return WebUtil.http(url,
            dataByte, (www) =>
            {
                // Without a done callback the reply body is ignored and never decompressed.
                if (gtd != null)
                {
                    string data = ZipUtil.Uncompress2Str(www.bytes);
                    // If the decompressed text is empty, neither gtd nor gtf is called, so the
                    // caller hears nothing.
                    if (!string.IsNullOrEmpty(data))
                    {
                        // T does not change the parsed fields; listData is always a list of
                        // Vo_Chat_Info.
                        Vo_Chat_ToClient<T> vo_Chat_ToClient = JsonTooles.read<Vo_Chat_ToClient<T>>(data);
                        bool aim = vo_Chat_ToClient.listData != null && vo_Chat_ToClient.listData.Count > 0;
                        aim |= (vo_Chat_ToClient.listData == null || vo_Chat_ToClient != null && vo_Chat_ToClient.listData.Count < 1);
                        if (aim)
                        {
                            gtd(vo_Chat_ToClient.listData);
                        }
                        else
                        {
                            Logcat.LogWarning(" get null");
                        }
                    }
                }
            }, (www) =>
            {
                // The failure path passes no error detail to the caller.
                if (gtf != null)
                {
                    gtf();
                }
            }, (www) =>
            {
            });
    }

    /// <summary>
    /// Same flow as loadAction, but the reply is read as Vo_Chat_MessageBoardList and its board
    /// entries go to Talk_One_Done.
    /// </summary>
    IEnumerator loadActionBackTalk(Talk_One_Done gtd, Talk_Failed gtf, string url, byte[] dataByte)
    {
        return WebUtil.http(url,
            dataByte, (www) =>
            {
                if (gtd != null)
                {
                    string data = ZipUtil.Uncompress2Str(www.bytes);
                    if (!string.IsNullOrEmpty(data))
                    {
                        Vo_Chat_MessageBoardList<T> vo_Chat_ToClient = JsonTooles.read<Vo_Chat_MessageBoardList<T>>(data);
                        bool aim = vo_Chat_ToClient.listData != null && vo_Chat_ToClient.listData.Count > 0;
                        aim |= (vo_Chat_ToClient.listData == null || vo_Chat_ToClient != null && vo_Chat_ToClient.listData.Count < 1);
                        if (aim)
                        {
                            gtd(vo_Chat_ToClient.listData);
                        }
                        else
                        {
                            Logcat.LogWarning(" get null");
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
    /// Same flow as loadAction, but the reply is read as Vo_Chat_MessageDetails and its messages go
    /// to Talk_PrivateTalk_Done.
    /// </summary>
    IEnumerator loadActionSendTalk(Talk_PrivateTalk_Done gtd, Talk_Failed gtf, string url, byte[] dataByte)
    {
        return WebUtil.http(url,
            dataByte, (www) =>
            {
                if (gtd != null)
                {
                    string data = ZipUtil.Uncompress2Str(www.bytes);
                    if (!string.IsNullOrEmpty(data))
                    {
                        Vo_Chat_MessageDetails<T> vo_Chat_ToClient = JsonTooles.read<Vo_Chat_MessageDetails<T>>(data);
                        bool aim = vo_Chat_ToClient.listData != null && vo_Chat_ToClient.listData.Count > 0;
                        aim |= (vo_Chat_ToClient.listData == null || vo_Chat_ToClient != null && vo_Chat_ToClient.listData.Count < 1);
                        if (aim)
                        {
                            gtd(vo_Chat_ToClient.listData);
                        }
                        else
                        {
                            Logcat.LogWarning(" get null");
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
    /// StopAllCoroutines halts every coroutine this component started, including any that a derived
    /// class started, and then the static hook runs.
    /// </summary>
    public void stopAllNetworking()
    {
        StopAllCoroutines();
        if (onStopNetWorking != null)
        {
            onStopNetWorking();
        }
    }
}
