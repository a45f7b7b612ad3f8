// Stand-in for the game's server: the JSON forms of the game's Vo classes it reads and writes (same field names).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GameServerStandIn
{
	// Vo_Top / Vo_RP_Submit
	internal class Top
	{
		public string requestCode, topID;
		public int index = 1, lv = 1;
		public double score, scoreLastWeek;
		public string playerName, playerId, icon, x, y, male, jsonData;
		[JsonIgnore] public long time;

		public Top At(int i) { Top t = (Top)MemberwiseClone(); t.index = i; return t; }
	}

	internal class RpGetTops { public string requestCode, playerId, topTypeId, topId, x, y; public int topCount = 30; }
	internal class ResponseTop { public string requestCode; public List<Top> data; }
	internal class RrSubmited { public int totleIndex, myIndex; public Top BeExceeded, currPlayer, currPlayer_old; }
	internal class AimInfo { public int top_all_Now, top_all_History; public string top_friend_Now, requestCode; }

	internal class ChatFromClient { public string playerId, playerName, content, vip; public int chatSize; }
	internal class ChatInfo { public long nowTime; public string playerId, playerName, content, vip; }
	internal class ListData<T> { public List<T> listData; }
	internal class MessageFromClient { public string playerId, content, senderId; public int MessageSize; }
	internal class BoardInfo { public string MessageboardId, senderId, senderName, senderIco, lastMess, male; public long lastMessTime; public int unread; }
	internal class MessageInfo { public string who, ico, name, content, male; public long messTime; }
	internal class MessageDetails { public string responseId, MessageboardId; public List<MessageInfo> listData; }

	// What the server knows of a player, from what the player sent.
	internal class Profile { public string name, male, icon, vip = "0"; public long seen; }
	internal class PrivateMess { public string from, to, content; public long time; public bool read; }
}
