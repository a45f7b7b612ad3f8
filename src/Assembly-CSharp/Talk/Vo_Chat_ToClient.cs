/*
 * Wraps the chat list that loadAction reads from load-all and send-all replies.
 */
using System.Collections.Generic;

public class Vo_Chat_ToClient<T>
{
    public List<Vo_Chat_Info> listData;
}
