// Stand-in for the game's server: the sdk_server leaderboard, random-name and lucky-draw actions, state in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Newtonsoft.Json;

namespace GameServerStandIn
{
	internal class Refused : Exception { public Refused(string m) : base(m) { } }

	internal static partial class Actions
	{
		const string PhoneRegmatch = "^(13[0-9]|15[0|3|6|7|8|9]|18[8|9])\\d{8}$"; // the same check as CGoodLuckWindow
		static readonly object gate = new object();
		static readonly Random rnd = new Random();
		static Dictionary<string, List<Top>> boards;      // stage id → every score submitted, in order
		static Dictionary<string, Profile> players;
		static Dictionary<string, int> bestRanks;         // stage|player → best place ever had
		static Dictionary<string, string> codes;          // code sent → the secret it hides

		internal static void Reset()
		{
			lock (gate)
			{
				boards = new Dictionary<string, List<Top>>(); players = new Dictionary<string, Profile>(); bestRanks = new Dictionary<string, int>();
				codes = new Dictionary<string, string>(); chat = new List<ChatInfo>(); pms = new List<PrivateMess>();
			}
		}

		internal static byte[] Handle(string action, NameValueCollection q, byte[] body)
		{
			lock (gate)
			{
				switch (action)
				{
					case "Top_Submit.action": return Deflated(Submit(Read<Top>(body)));
					case "Top_GetTopInfo.action": return Deflated(GetTops(Read<RpGetTops>(body)));
					case "Top_GetHistoryRecord.action":
						string form = Encoding.UTF8.GetString(body);
						NameValueCollection f = HttpUtility.ParseQueryString(form.Contains("form-data;") ? "" : form);
						foreach (Match m in Regex.Matches(form, "name=\"([^\"]+)\"[^\\n]*\\n(?:[^\\r\\n]+\\r?\\n)*\\r?\\n([^\\r\\n]*)")) f[m.Groups[1].Value] = m.Groups[2].Value;
						return Deflated(AimInfo(f["playerId"] ?? q["playerId"], f["topId"] ?? q["topId"], f["requestCode"] ?? q["requestCode"]));
					case "Top_GetOnlineNum.action": return Utf8(Online(q["topId"]).ToString());
					case "Top_FriendsNum.action": Seen(q["playerId"]); return Utf8(Friends(q["playerId"]).Count.ToString());
					case "Top_RandomName.action": return Utf8(JsonConvert.SerializeObject(RandomNames(int.Parse(q["count"] ?? "5"), q["sn"])));
					case "Award_getRequestCode.action": return Utf8(NewCode());
					case "Award_recevePhonNum.action": return Utf8(Phone(q["code"], q["photoNum"]));
					case "PublicChatOnlyGetMess.action": return Deflated(PublicGet(Read<ChatFromClient>(body)));
					case "PublicChatSendMessage.action": return Deflated(PublicSend(Read<ChatFromClient>(body)));
					case "PrivateChatgetBoardList.action": return Deflated(BoardList(Read<MessageFromClient>(body)));
					case "PrivateChatSendMessage.action": return Deflated(PrivateSend(Read<MessageFromClient>(body)));
					case "PriveteMessDetailsDirect.action": return Deflated(PrivateDetails(Read<MessageFromClient>(body)));
				}
				return null;
			}
		}

		// Bodies as the game's ZipUtil makes them: zlib-deflated UTF-8 JSON (plain JSON is taken too).
		static T Read<T>(byte[] body)
		{
			string s;
			try
			{
				MemoryStream o = new MemoryStream();
				using (InflaterInputStream i = new InflaterInputStream(new MemoryStream(body), new Inflater())) i.CopyTo(o);
				s = Encoding.UTF8.GetString(o.ToArray());
			}
			catch (Exception) { s = Encoding.UTF8.GetString(body); }
			T t = JsonConvert.DeserializeObject<T>(s);
			if (t == null) throw new Refused("no request body");
			return t;
		}

		static byte[] Deflated(object o)
		{
			byte[] b = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(o, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
			MemoryStream ms = new MemoryStream();
			using (DeflaterOutputStream d = new DeflaterOutputStream(ms, new Deflater()) { IsStreamOwner = false })
			{
				d.Write(b, 0, b.Length);
				d.Finish();
			}
			return ms.ToArray();
		}

		static byte[] Utf8(string s) { return Encoding.UTF8.GetBytes(s); }

		static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }

		static Profile ProfileOf(string id)
		{
			Profile p;
			if (!players.TryGetValue(id ?? "", out p)) players[id ?? ""] = p = new Profile();
			return p;
		}

		static void Seen(string id) { if (!string.IsNullOrEmpty(id)) ProfileOf(id).seen = Now(); }

		// The week starts on Monday 00:00 (local time): scores count for this week, last week's are kept apart.
		static long WeekStart(int weeksBack)
		{
			DateTime d = DateTime.Now.Date;
			d = d.AddDays(-(((int)d.DayOfWeek + 6) % 7) - 7 * weeksBack);
			return new DateTimeOffset(d).ToUnixTimeMilliseconds();
		}

		static List<Top> Ranked(string topId, int weeksBack)
		{
			long from = WeekStart(weeksBack), to = weeksBack == 0 ? long.MaxValue : WeekStart(weeksBack - 1);
			List<Top> l;
			if (topId == null || !boards.TryGetValue(topId, out l)) return new List<Top>();
			return l.Where(t => t.time >= from && t.time < to).GroupBy(t => t.playerId).Select(Best).OrderByDescending(t => t.score).ToList();
		}

		// A player's row on a board: the best score of the runs, with the latest name, gender, icon and position.
		static Top Best(IEnumerable<Top> runs)
		{
			Profile p = ProfileOf(runs.First().playerId);
			Top last = runs.Last(), r = runs.OrderByDescending(t => t.score).First().At(0);
			r.playerName = p.name; r.male = p.male; r.icon = p.icon; r.x = last.x; r.y = last.y;
			return r;
		}

		// A row as sent: its place, and the player's best of last week on that stage.
		static Top Row(Top t, int index)
		{
			Top r = t.At(index);
			r.scoreLastWeek = Ranked(t.topID, 1).Where(o => o.playerId == t.playerId).Select(o => o.score).DefaultIfEmpty(0).Max();
			return r;
		}

		// Social sign-in answers not signed in, so a player's friends are only the player.
		static List<string> Friends(string playerId) { return new List<string> { playerId }; }

		static void NoteRank(string topId, string playerId, int place)
		{
			string k = topId + "|" + playerId;
			int old;
			if (place > 0 && (!bestRanks.TryGetValue(k, out old) || place < old)) bestRanks[k] = place;
		}

		static RrSubmited Submit(Top t)
		{
			if (string.IsNullOrEmpty(t.playerId) || string.IsNullOrEmpty(t.topID)) throw new Refused("no player or stage");
			Profile p = ProfileOf(t.playerId);
			p.seen = Now();
			p.name = t.playerName ?? p.name;
			p.male = t.male ?? p.male;
			p.icon = t.icon ?? p.icon;
			List<Top> before = Ranked(t.topID, 0);
			int oldAt = before.FindIndex(o => o.playerId == t.playerId);
			RrSubmited r = new RrSubmited { currPlayer_old = oldAt < 0 ? null : Row(before[oldAt], oldAt + 1) };
			t.time = Now();
			t.requestCode = null;
			if (!boards.ContainsKey(t.topID)) boards[t.topID] = new List<Top>();
			boards[t.topID].Add(t);
			List<Top> after = Ranked(t.topID, 0);
			int at = after.FindIndex(o => o.playerId == t.playerId);
			r.totleIndex = after.Count;
			r.myIndex = at + 1;
			r.currPlayer = Row(after[at], at + 1);
			r.BeExceeded = at + 1 < after.Count ? Row(after[at + 1], at + 2) : null;
			NoteRank(t.topID, t.playerId, at + 1);
			return r;
		}

		static ResponseTop GetTops(RpGetTops rp)
		{
			Seen(rp.playerId);
			int n = rp.topCount > 0 ? rp.topCount : 30;
			List<Top> all = Ranked(rp.topId, 0);
			int me = all.FindIndex(o => o.playerId == rp.playerId);
			List<Top> data;
			switch (rp.topTypeId)
			{
				case "TypeID_AllTop":
					data = all.Take(n).Select((t, i) => Row(t, i + 1)).ToList();
					if (me >= n) data.Add(Row(all[me], me + 1));
					break;
				case "TypeID_Friends":
					List<string> fr = Friends(rp.playerId);
					data = all.Where(t => fr.Contains(t.playerId)).Take(n).Select((t, i) => Row(t, i + 1)).ToList();
					break;
				case "TypeID_Location":
					double x, y;
					bool hasMe = Num(rp.x, out x) & Num(rp.y, out y);
					data = all.Where(t => Num(t.x, out _) && Num(t.y, out _)).OrderBy(t => hasMe ? Dist(t, x, y) : 0).Take(n)
						.Select(t => Row(t, all.IndexOf(t) + 1)).OrderBy(t => t.index).ToList();
					break;
				case "TypeID_PK": // the scores just above the player's best, to beat in the run; the player alone when first
					int end = me < 0 ? all.Count : me, from = Math.Max(0, end - n);
					data = all.Skip(from).Take(end - from).Select((t, i) => Row(t, from + i + 1)).ToList();
					if (data.Count == 0 && me >= 0) data.Add(Row(all[me], 1));
					break;
				case "TypeID_lastWeekTop10":
					data = Ranked(rp.topId, 1).Take(10).Select((t, i) => { Top r = t.At(i + 1); r.scoreLastWeek = t.score; return r; }).ToList();
					break;
				default: throw new Refused("unknown top type " + rp.topTypeId);
			}
			return new ResponseTop { requestCode = rp.requestCode, data = data };
		}

		static bool Num(string s, out double v) { return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v); }

		static double Dist(Top t, double x, double y)
		{
			double tx, ty;
			Num(t.x, out tx); Num(t.y, out ty);
			return (tx - x) * (tx - x) + (ty - y) * (ty - y);
		}

		static AimInfo AimInfo(string playerId, string topId, string requestCode)
		{
			List<Top> all = Ranked(topId, 0);
			int now = all.FindIndex(o => o.playerId == playerId) + 1, best;
			NoteRank(topId, playerId, now);
			List<string> fr = Friends(playerId);
			List<string> order = all.Where(t => fr.Contains(t.playerId)).Select(t => t.playerId).Distinct().ToList();
			return new AimInfo
			{
				requestCode = requestCode, top_all_Now = now, top_all_History = bestRanks.TryGetValue(topId + "|" + playerId, out best) ? best : 0,
				top_friend_Now = now > 0 ? (order.IndexOf(playerId) + 1) + "/" + order.Count : null
			};
		}

		// Players seen in the last five minutes (on that stage's board unless the id is "0").
		static int Online(string topId)
		{
			long since = Now() - 5 * 60 * 1000;
			return players.Count(kv => kv.Key.Length > 0 && kv.Value.seen >= since && (topId == null || topId == "0" || Ranked(topId, 0).Any(t => t.playerId == kv.Key)));
		}

		static string[] RandomNames(int count, string sn)
		{
			return players.Values.Select(p => p.name).Where(s => !string.IsNullOrEmpty(s) && s != sn).Distinct().OrderBy(s => rnd.Next()).Take(count).ToArray();
		}

		// Lucky draw: the code sent is Base64 of a secret; the game sends back Util_MD5.MD5Encoding(Util_MD5.jiemi(code)),
		// MD5 hex of the UTF-8 text (either case), jiemi decoding the Base64 (MD5 of the undecoded code is taken too).
		static string NewCode()
		{
			string secret = rnd.Next(100000, 1000000).ToString(), sent = Convert.ToBase64String(Encoding.UTF8.GetBytes(secret));
			codes[sent] = secret;
			return sent;
		}

		static string Phone(string code, string phone)
		{
			if (phone == null || !Regex.IsMatch(phone, PhoneRegmatch)) throw new Refused("bad phone number");
			string sent = codes.Keys.FirstOrDefault(k => new[] { Md5(codes[k]), Md5(k) }.Contains(code ?? "", StringComparer.OrdinalIgnoreCase));
			if (sent == null) throw new Refused("bad code");
			codes.Remove(sent);
			return "ok";
		}

		static string Md5(string s) { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant(); }
	}
}
