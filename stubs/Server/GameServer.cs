// Stand-in for the game's servers: the sdk_server actions and the resource host (ResVer.txt, Res.unity3d, www/ files), HTTP on 127.0.0.1 only.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using GameServerStandIn;

public static class GameServer
{
	static HttpListener listener;
	static byte[] resZip;
	static string resVer, www;

	public static string Address { get; private set; }

	// Binds 127.0.0.1 on the given or a free port with a fresh in-memory state; returns "127.0.0.1:PORT".
	public static string Start(int port = 0)
	{
		lock (typeof(GameServer))
		{
			if (listener != null) return Address;
			if (port == 0)
			{
				TcpListener t = new TcpListener(IPAddress.Loopback, 0);
				t.Start();
				port = ((IPEndPoint)t.LocalEndpoint).Port;
				t.Stop();
			}
			BuildRes(Environment.GetEnvironmentVariable("GAME_DATA_SRC") ?? FindDir(Path.Combine("src", "Assets", "Resources", "Data")));
			www = Directory.Exists(Path.Combine(AppContext.BaseDirectory, "www")) ? Path.Combine(AppContext.BaseDirectory, "www") : FindDir(Path.Combine("stubs", "Server", "www"));
			Actions.Reset();
			HttpListener l = new HttpListener();
			l.Prefixes.Add("http://127.0.0.1:" + port + "/");
			l.Start();
			listener = l;
			Address = "127.0.0.1:" + port;
			new Thread(() => Loop(l)) { IsBackground = true, Name = "GameServer" }.Start();
			return Address;
		}
	}

	public static void Stop()
	{
		lock (typeof(GameServer))
		{
			if (listener == null) return;
			listener.Close();
			listener = null;
			Address = null;
		}
	}

	static void Loop(HttpListener l)
	{
		while (l.IsListening)
		{
			HttpListenerContext c;
			try { c = l.GetContext(); } catch { return; }
			ThreadPool.QueueUserWorkItem(_ => Handle(c));
		}
	}

	static void Handle(HttpListenerContext c)
	{
		int status = 200;
		byte[] outp;
		try
		{
			MemoryStream ms = new MemoryStream();
			c.Request.InputStream.CopyTo(ms);
			string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath);
			outp = path.StartsWith("/sdk_server/") ? Actions.Handle(path.Substring(12), c.Request.QueryString, ms.ToArray()) : Resource(path);
			if (outp == null) { status = 404; outp = new byte[0]; }
		}
		catch (Refused e) { status = 400; outp = Encoding.UTF8.GetBytes(e.Message); }
		catch (Exception e) { status = 500; outp = Encoding.UTF8.GetBytes(e.Message); }
		try
		{
			c.Response.StatusCode = status;
			c.Response.ContentLength64 = outp.Length;
			c.Response.OutputStream.Write(outp, 0, outp.Length);
			c.Response.Close();
		}
		catch (Exception) { }
	}

	// The resource host: any path ending in ResVer.txt / Res.unity3d (the game prefixes its version code), files of www/, blank PNG for any icon.
	static byte[] Resource(string path)
	{
		string name = path.Substring(path.LastIndexOf('/') + 1);
		if (name == "ResVer.txt") return Encoding.UTF8.GetBytes(resVer);
		if (name == "Res.unity3d") return resZip;
		if (www == null || name.Length == 0) return null;
		string f = Path.GetFullPath(Path.Combine(www, path.TrimStart('/')));
		if (!f.StartsWith(Path.GetFullPath(www)) || !File.Exists(f)) f = Directory.GetFiles(www, name, SearchOption.AllDirectories).FirstOrDefault();
		string ext = Path.GetExtension(name).ToLowerInvariant();
		if (f == null && (ext == ".png" || ext == ".jpg")) f = Path.Combine(www, "avatar.png");
		if (f == null || !File.Exists(f)) return null;
		return ext == ".txt" ? Encoding.UTF8.GetBytes(File.ReadAllText(f).Replace("{server}", Address)) : File.ReadAllBytes(f);
	}

	// Res.unity3d = a zip of the Data folder (entries by relative path); ResVer.txt = a version from its content, 0 when there is none.
	static void BuildRes(string dir)
	{
		MemoryStream ms = new MemoryStream();
		Crc32 crc = new Crc32();
		string[] files = dir != null && Directory.Exists(dir) ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal).ToArray() : new string[0];
		using (ZipOutputStream zip = new ZipOutputStream(ms) { IsStreamOwner = false })
		{
			foreach (string f in files)
			{
				string entry = Path.GetRelativePath(dir, f).Replace('\\', '/');
				byte[] b = File.ReadAllBytes(f);
				zip.PutNextEntry(new ZipEntry(entry));
				zip.Write(b, 0, b.Length);
				crc.Update(Encoding.UTF8.GetBytes(entry));
				crc.Update(b);
			}
		}
		resZip = ms.ToArray();
		resVer = files.Length == 0 ? "0" : (1 + crc.Value % int.MaxValue).ToString();
	}

	static string FindDir(string rel)
	{
		foreach (string start in new[] { AppContext.BaseDirectory, Environment.CurrentDirectory })
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, rel))) return Path.Combine(d.FullName, rel);
		return null;
	}
}
