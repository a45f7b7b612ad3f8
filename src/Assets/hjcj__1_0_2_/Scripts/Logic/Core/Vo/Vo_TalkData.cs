/// <summary>
/// Chat message record. The three-argument constructor also sets time to the string form of
/// TimeGeter.getNow().
/// </summary>
public class Vo_TalkData
{
    public string player;//发送者ID
    public string time;//发送时间
    public string toWho;//接收者
    public string text;//内容

    public Vo_TalkData()
    {

    }
    public Vo_TalkData(string player, string toWho, string text)//发送
    {
        this.player = player;

        this.toWho = toWho;

        this.text = text;

        time = TimeGeter.getNow().ToString();
    }
}
