/// <summary>
/// Summarizes one message board: its sender, latest message with time, and unread count.
/// </summary>
public class Vo_Chat_MessageBoard_Info
{
    public string MessageboardId;

    public string senderId;

    public string senderName;

    public string senderIco;

    public long lastMessTime;

    public string lastMess;

    public int unread;

    public string male;
}
