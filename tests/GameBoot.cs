using System;
using System.IO;
using UnityEngine;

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
		CWindowManager.m_WindowList.Clear();
		CWindowManager.ClearStack();
		CLoadingWindow.isLoadDone = false;
		typeof(Service).GetField("s_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null); // as a new process: GameDoor makes it
		Scene.Build();
		for (int i = 0; i < 900 && !CLoadingWindow.isLoadDone; i++) Engine.Step(1f / 30f);
		Run("wait 3");
		return data;
	}

	// A host command, as a player types it.
	public static void Run(string command) => Program.Command(command);

	public static bool IsOpen(ENUMWINDOWID id) => CWindowManager.GetWindow(id) is CWindow w && w.gameObject.activeInHierarchy;
}
