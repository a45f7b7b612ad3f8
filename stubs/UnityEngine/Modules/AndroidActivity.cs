// Stand-in for the phone's Java activity com.rallezo.fknpk.UnityPlayerNativeActivity, reached by AndriodFunc through AndroidJavaClass/AndroidJavaObject (no phone here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Every call is logged. Getters answer from the settings; results the phone sends back by
	// UnitySendMessage go to the game's callback objects by SendMessage on the next frame.
	// Payment always ends unpaid, social sign-in is never done; a share completes.
	public static class AndroidActivity
	{
		public const string ClassName = "com.rallezo.fknpk.UnityPlayerNativeActivity";
		// names of the scene objects that carry the game's *_OSCB_Impl callback components
		public const string PayerCallback = "Payer_OSCB_Impl", SocialCallback = "Social_OSCB_Impl",
			LocationCallback = "Location_OSCB_Impl", VersionCallback = "Version_OSCB_Impl";
		public const string PackVersion = "1.0.0";
		public const int VerCode = 1;

		static string Server => Application.Setting("GAME_SERVER", "127.0.0.1:8090");

		// The dispatch table: Java method → what it answers (return value and/or callback).
		// Calls not listed are only logged and answer nothing (setSN, sendEvt, td_*, detectConnected,
		// saveNotifyInfo, tryPayAtStart, openLogin, Open_Tel, Sns_Bind, Sns_loginOut, sendSns2Ser,
		// Sns_Invite_360, setPlayerName, get360NickName, Sns_PlatformInfo, getBalance…).
		static readonly Dictionary<string, Func<object[], object>> table = new Dictionary<string, Func<object[], object>>
		{
			["getServerIP"] = a => Server,
			// the game appends getVerCode and "/Res.unity3d": the files are served under /<verCode>/
			["getResService"] = a => Application.Setting("GAME_RES", Server) + "/",
			["getVerCode"] = a => VerCode.ToString(),
			["getMODEL"] = a => "Stand-in Phone",
			["getPackVersion"] = a => { Send(VersionCallback, "getVersion", "{\"versionName\":\"" + PackVersion + "\",\"versionCode\":" + VerCode + "}"); return PackVersion; },
			["startPay"] = a => Send(PayerCallback, "onPayFail", null),
			["consume"] = a => Send(PayerCallback, "onPayFail", null),
			["Sns_isOauth"] = a => Send(SocialCallback, "isOauthed", "0"),
			// a share goes through and the phone answers with its platform; rename answers with the name it got
			["Sns_Share"] = a => Send(SocialCallback, "shareDone", (string)a[0]),
			["rename"] = a => Send(SocialCallback, "checkNameDone", (string)a[0]),
			// the position fix: GAME_LOCATION "longitude,latitude" (0,0 when unset)
			["Sns_Location"] = a => { string[] p = (Application.Setting("GAME_LOCATION", "0,0") + ",0").Split(','); return Send(LocationCallback, "getLocation", "{\"longitude\":\"" + p[0].Trim() + "\",\"latitude\":\"" + p[1].Trim() + "\"}"); },
		};

		static readonly List<(string obj, string method, string arg)> outbox = new List<(string, string, string)>();

		internal static object Call(string method, object[] args)
		{
			object r = table.TryGetValue(method, out var f) ? f(args) : null;
			Debug.Log("[activity] " + method + "(" + string.Join(", ", Array.ConvertAll(args, x => x == null ? "null" : x.ToString())) + ")" + (r != null ? " -> " + r : ""));
			return r;
		}

		static object Send(string obj, string method, string arg)
		{
			lock (outbox) outbox.Add((obj, method, arg));
			return null;
		}

		// called at the start of each frame, as Unity delivers UnitySendMessage
		internal static void Engine_Deliver()
		{
			(string obj, string method, string arg)[] msgs;
			lock (outbox) { msgs = outbox.ToArray(); outbox.Clear(); }
			foreach (var m in msgs)
			{
				GameObject go = GameObject.Find(m.obj);
				if (go == null) { Debug.LogWarning("[activity] no object " + m.obj + " for " + m.method); continue; }
				go.SendMessage(m.method, m.arg, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
