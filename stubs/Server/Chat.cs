// Stand-in for the game's server: the sdk_server public and private chat actions, state in memory.
using System.Collections.Generic;
using System.Linq;

namespace GameServerStandIn
{
	internal static partial class Actions
	{
		static List<ChatInfo> chat;
		static List<PrivateMess> pms;

		// The last messages, newest first: the leaderboard shows the first as the latest line, the chat window sorts them by time.
		static ListData<ChatInfo> PublicGet(ChatFromClient c)
		{
			Seen(c.playerId);
			int n = c.chatSize > 0 ? c.chatSize : 10;
			return new ListData<ChatInfo> { listData = Enumerable.Reverse(chat).Take(n).ToList() };
		}

		static ListData<ChatInfo> PublicSend(ChatFromClient c)
		{
			if (string.IsNullOrEmpty(c.playerId) || string.IsNullOrWhiteSpace(c.content)) throw new Refused("empty message");
			Profile p = ProfileOf(c.playerId);
			p.name = c.playerName ?? p.name;
			p.vip = c.vip ?? p.vip;
			chat.Add(new ChatInfo { nowTime = Now(), playerId = c.playerId, playerName = p.name, content = c.content, vip = p.vip });
			return PublicGet(c);
		}

		static string BoardId(string a, string b) { return string.CompareOrdinal(a, b) < 0 ? a + "_" + b : b + "_" + a; }

		// One board per player the asker talks with: the last message and how many of theirs are unread.
		static ListData<BoardInfo> BoardList(MessageFromClient m)
		{
			string me = m.playerId;
			Seen(me);
			return new ListData<BoardInfo>
			{
				listData = pms.Where(x => x.from == me || x.to == me).GroupBy(x => x.from == me ? x.to : x.from).Select(g =>
				{
					PrivateMess last = g.Last();
					Profile o = ProfileOf(g.Key);
					return new BoardInfo
					{
						MessageboardId = BoardId(me, g.Key), senderId = g.Key, senderName = o.name, senderIco = o.icon, male = o.male,
						lastMess = last.content, lastMessTime = last.time, unread = g.Count(x => x.to == me && !x.read)
					};
				}).ToList()
			};
		}

		// senderId = the player writing, playerId = the one written to.
		static MessageDetails PrivateSend(MessageFromClient m)
		{
			if (string.IsNullOrEmpty(m.senderId) || string.IsNullOrEmpty(m.playerId) || string.IsNullOrWhiteSpace(m.content)) throw new Refused("empty message");
			pms.Add(new PrivateMess { from = m.senderId, to = m.playerId, content = m.content, time = Now() });
			return Talk(m.senderId, m.playerId, m.MessageSize);
		}

		// playerId = the player reading, senderId = the other one.
		static MessageDetails PrivateDetails(MessageFromClient m) { return Talk(m.playerId, m.senderId, m.MessageSize); }

		static MessageDetails Talk(string me, string other, int size)
		{
			Seen(me);
			List<PrivateMess> l = pms.Where(x => x.from == me && x.to == other || x.from == other && x.to == me).ToList();
			foreach (PrivateMess x in l) if (x.to == me) x.read = true;
			if (size > 0) l = l.Skip(System.Math.Max(0, l.Count - size)).ToList();
			return new MessageDetails
			{
				responseId = other, MessageboardId = BoardId(me ?? "", other ?? ""),
				listData = l.Select(x => new MessageInfo { who = x.from, name = ProfileOf(x.from).name, ico = ProfileOf(x.from).icon, male = ProfileOf(x.from).male, content = x.content, messTime = x.time }).ToList()
			};
		}
	}
}
