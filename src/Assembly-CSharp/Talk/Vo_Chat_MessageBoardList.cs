/*
 * Wraps the message-board list that loadActionBackTalk reads from a reply.
 */
using System.Collections.Generic;

public class Vo_Chat_MessageBoardList<T>
{
    public List<Vo_Chat_MessageBoard_Info> listData;
}
