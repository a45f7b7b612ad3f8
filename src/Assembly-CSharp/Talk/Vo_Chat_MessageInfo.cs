/// <summary>
/// Holds one message in a conversation: its sender fields, text and time.
/// </summary>
public class Vo_Chat_MessageInfo
{
    public string who;

    public string ico;

    public string name;

    public string content;

    public long messTime;

    public string male;
}
