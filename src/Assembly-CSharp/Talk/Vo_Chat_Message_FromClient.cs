/// <summary>
/// Carries the board id, player and sender ids, text and size.
/// </summary>
public class Vo_Chat_Message_FromClient
{
    public string MessageboarId;

    public string playerId;

    public string content;

    public string senderId;

    public int MessageSize;
}
