using System;
using System.IO;
using UnityEngine;
using Xunit;

// Starts the game as the host does: the server stand-in, a data folder, the scene, frames until the first window.
static class GameBoot
{
	static string server;

	public static string Boot(string data = null)
	{
		if (server == null)
		{
			server = GameServer.Start(0);
			Environment.SetEnvironmentVariable("GAME_SERVER", server);
			Environment.SetEnvironmentVariable("GAME_RES", server);
		}
		data ??= Directory.CreateTempSubdirectory("game").FullName;
		Environment.SetEnvironmentVariable("GAME_DATA", data);
		Engine.Reset();
		// Window lists and the load flag are static and outlive a boot, so they are cleared before
		// the scene is built again.
		CWindowManager.m_WindowList.Clear();
		CWindowManager.ClearStack();
		CLoadingWindow.isLoadDone = false;
		typeof(Service).GetField("s_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null); // as a new process: GameDoor makes it
		Scene.Build();
		// At most 900 steps of 1/30 s, that is 30 s of game time; Boot does not fail if loading
		// never ends.
		for (int i = 0; i < 900 && !CLoadingWindow.isLoadDone; i++) Engine.Step(1f / 30f);
		Run("wait 3");
		return data;
	}

	// The main menu: a new player leaves the gender choice for it.
	public static string Menu(string data = null)
	{
		data = Boot(data);
		if (!IsOpen(ENUMWINDOWID.Win_BeforeStart)) Click("CTopLeftWindow/BTN_1");
		Assert.True(IsOpen(ENUMWINDOWID.Win_BeforeStart));
		return data;
	}

	// A host command, as a player types it.
	public static void Run(string command) => Program.Command(command);

	public const string Cam = "UI Root/Camera/";

	// A click on a widget of the UI camera, then game time for what it starts.
	public static void Click(string path, int wait = 1) { Run("click " + Cam + path); Run("wait " + wait); }

	public static Vo_PlayerInfo PlayerInfo => Service.instance.p_getPlayerInfo().voPlayerInfo;

	public static int Count(string item) => PlayerInfo.getOwnItem(item)?.count ?? 0;

	public static int Gems => Count("DJ_13");

	public static T Win<T>(ENUMWINDOWID id) where T : class => CWindowManager.GetWindow(id) as T;

	// The player's clock moves on: the last sign time of a daily kind goes back by whole days.
	public static void DaysPass(int n, string key = "KEY_DA4L_Sign")
	{
		// Sign times are kept as tick counts in a string, so the key must already hold one or
		// parsing fails; n = 1 takes off TicksPerDay.
		PlayerPrefs.SetString(key, (long.Parse(PlayerPrefs.GetString(key)) - n * TimeSpan.TicksPerDay).ToString());
	}

	/// <summary>
	/// A window that was never created or is inactive counts as closed.
	/// </summary>
	public static bool IsOpen(ENUMWINDOWID id) => CWindowManager.GetWindow(id) is CWindow w && w.gameObject.activeInHierarchy;
}
