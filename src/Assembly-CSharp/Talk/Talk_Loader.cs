/*
 * Exposes the chat requests of Talk_Base as public calls, each forwarding its callbacks and
 * payload unchanged to the matching protected method.
 */
using UnityEngine;

public class Talk_Loader<T> : Talk_Base<T>
{
    /// <summary>
    /// Set in Start, so the last instance started wins. Each closed type T has its own field, and
    /// the field is null until some instance has started.
    /// </summary>
    public static Talk_Loader<T> instance = null;

    private const int gpsTimeOut = 20;

    public void Start()
    {
        instance = this;
    }

    public void load_Talk_all(Talk_All_Done gtd, Talk_Failed gtf, Vo_Chat_FromClient vo_cf)
    {
        loadAllTalk(gtd, gtf, vo_cf);
    }

    public void send_Talk_all(Talk_All_Done gtd, Talk_Failed gtf, Vo_Chat_FromClient vo_cf)
    {
        sendAllTalk(gtd, gtf, vo_cf);
    }

    public void load_Talk_one(Talk_One_Done gtd, Talk_Failed gtf, Vo_Chat_Message_FromClient vo_cmfc)
    {
        loadTalkOne_toMe(gtd, gtf, vo_cmfc);
    }

    public void load_Talk_one_SendToOther(Talk_PrivateTalk_Done gtd, Talk_Failed gtf, Vo_Chat_Message_FromClient vo_cmfc)
    {
        loadTalkOne_SendtoOther(gtd, gtf, vo_cmfc);
    }

    public void load_Talk_one_Private(Talk_PrivateTalk_Done gtd, Talk_Failed gtf, Vo_Chat_Message_FromClient vo_cmfc)
    {
        loadTalk_Private(gtd, gtf, vo_cmfc);
    }
}
