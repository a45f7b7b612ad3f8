    /// <summary>
    /// Holds the current and historical overall rank, a friend rank, and the request code.
    /// </summary>
    public class Vo_Response_GetAimInfo
    {
        public int top_all_Now;
        public int top_all_History;
        public string top_friend_Now;

        public string requestCode;
    }
