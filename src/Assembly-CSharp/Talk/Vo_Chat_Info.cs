/*
 * Holds one chat line with its time, sender and text.
 */
using System;

public class Vo_Chat_Info
{
    public long nowTime;

    public string playerId;

    public string playerName;

    public string content;

    public string vip;

    public Vo_Chat_Info()
    {
    }

    /// <summary>
    /// nowTime comes from ToFileTime, a count of 100-nanosecond intervals in UTC; vip is left null.
    /// The parameterless constructor leaves every field at its default.
    /// </summary>
    public Vo_Chat_Info(string playerId, string playerName, string content)
    {
        nowTime = DateTime.Now.ToFileTime();
        this.playerId = playerId;
        this.playerName = playerName;
        this.content = content;
    }
}
