/*
 * Wraps a reply of message details with its response and board ids.
 */
using System.Collections.Generic;

public class Vo_Chat_MessageDetails<T>
{
    public string responseId;

    public string MessageboardId;

    public List<Vo_Chat_MessageInfo> listData;
}
