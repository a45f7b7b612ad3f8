/*
 * Wraps a request code and the list of leaderboard entries in a reply.
 */
using System.Collections.Generic;

public class Vo_Response_Top<T>
{
    public string requestCode;

    public List<Vo_Top<T>> data;
}
