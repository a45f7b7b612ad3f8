/// <summary>
/// Carries a player's id, name, message text, size and vip value to the server.
/// </summary>
public class Vo_Chat_FromClient
{
    public string playerId;

    public string playerName;

    public string content;

    public int chatSize;

    public string vip;
}
