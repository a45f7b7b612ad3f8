/*
 * Tests for two pieces: the Lua config loader (reading globals into fields, logging its debug
 * table, exporting scripts from a bundle) and the local achievement store (default from a bundled
 * asset, saved per device). Each test class points GAME_DATA at its own temp folder and calls
 * Engine.Reset in its constructor. xUnit builds a new instance for every test, so each test starts
 * from that reset state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Lua_RALLEZO and LuaFactory_Base.export2DataPath, driven by tests/data/config.lua and stage.lua.
public class LuaTests
{
	/// <summary>
	/// The constructor deletes and recreates this folder before every test, so files written by one
	/// test are gone when the next one runs.
	/// </summary>
	static readonly string Dir = Path.Combine(Path.GetTempPath(), "game_tests_lua");
	/// <summary>
	/// Reads fixture files from a data folder next to the test assembly; a missing fixture throws.
	/// </summary>
	static string data(string f) { return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", f)); }

	/// <summary>
	/// lives starts at 3 so the copyFields test can check that the initializer survives.
	/// </summary>
	public class Settings { public int speed; public float ratio; public string title; public bool open; public int[] lanes; public int lives = 3; }
	/// <summary>
	/// This subclass exposes the protected luaMap, so a test can count the loaded scripts and fetch
	/// one by name.
	/// </summary>
	class Factory : LuaFactory_Base { public Hashtable map { get { return luaMap; } } }

	public LuaTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA", Dir);
		Engine.Reset();
		if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
		Directory.CreateDirectory(Dir);
	}

	/// <summary>
	/// Writes the config fixture into Dir first; the Lua_RALLEZO constructor is given only the bare
	/// name "config".
	/// </summary>
	Lua_RALLEZO load()
	{
		File.WriteAllText(Path.Combine(Dir, "config.lua"), data("config.lua"));
		return new Lua_RALLEZO("config");
	}

	[Fact]
	public void CopyFields_ReadsTheLuaGlobalsIntoTheFields_AndZeroKeepsTheDefault()
	{
		var s = new Settings();
		load().copyFields(s);
		Assert.Equal(12, s.speed);
		Assert.Equal(0.5f, s.ratio);
		Assert.Equal("runner", s.title);
		Assert.True(s.open);
		Assert.Equal(new[] { 3, 1, 2 }, s.lanes);
		Assert.Equal(3, s.lives);
	}

	[Fact]
	public void Debug_LogsTheLogTable_ThenClearsIt()
	{
		Lua_RALLEZO lua = load();
		var logged = new List<string>();
		// Collects only the message text of each log entry, so the asserts can look for whole
		// lines.
		Application.RegisterLogCallback((m, st, t) => logged.Add(m));
		lua.debug();
		Assert.Contains("luaDegug:    1:start", logged);
		Assert.Contains("luaDegug:    boot:ok", logged);
		Assert.Empty(lua.getTable("lua_log_Debug"));
	}

	[Fact]
	public void Export2DataPath_WritesTheBundlesLuaFiles_AndLoadsEach()
	{
		var f = new Factory();
		// Three names are asked for but the bundle holds two; "absent" must produce no file and no
		// map entry, which leaves a count of 2.
		f.export2DataPath(SharedClassesTests.Bundle("stage.lua", data("stage.lua"), "config.lua", data("config.lua")), new[] { "stage", "config", "absent" });
		Assert.True(File.Exists(Path.Combine(Dir, "config.lua")));
		Assert.False(File.Exists(Path.Combine(Dir, "absent.lua")));
		Assert.Equal(2, f.map.Count);
		Assert.Equal(6, ((Lua_RALLEZO)f.map["stage"]).getInt("lanesTotal", 0));
	}
}

// Achievement4Local_Impl: the default from the "Achievement" asset, kept in <device id>.ach.
public class AchievementTests
{
	static readonly string Dir = Path.Combine(Path.GetTempPath(), "game_tests_ach");
	/// <summary>
	/// Only the entry with id 2 has isHide set to true, so a[1].isHide being true shows the indexer
	/// reaching that second entry.
	/// </summary>
	const string Default = "[{\"id\":1,\"name\":\"First run\",\"param\":{},\"isUnlock\":false},{\"id\":2,\"name\":\"Rider\",\"isUnlock\":false,\"isHide\":true}]";
	AssetBundleRes res = SharedClassesTests.Bundle("Achievement.json", Default);
	string file;

	public AchievementTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA", Dir);
		Engine.Reset();
		// The save path is persistentDataPath plus the device id plus ".ach"; the file is deleted
		// here so each test starts with nothing saved.
		file = Path.Combine(Application.persistentDataPath, SystemInfo.deviceUniqueIdentifier + ".ach");
		File.Delete(file);
	}

	[Fact]
	public void Load_WithNothingSaved_ReadsTheDefault()
	{
		var a = new Achievement4Local_Impl(res);
		Assert.True(a.load());
		Assert.Equal(2, a.Count);
		Assert.False(a.isUnLocked(1));
		Assert.True(a[1].isHide);
	}

	[Fact]
	public void Save_KeepsUnlocksInTheDeviceFile_AndLoadReadsThemBack()
	{
		var a = new Achievement4Local_Impl(res);
		a.load();
		a.unLock(2);
		Assert.True(a.save());
		Assert.True(File.Exists(file));
		var b = new Achievement4Local_Impl(res);
		b.load();
		Assert.True(b.isUnLocked(2));
		Assert.False(b.isUnLocked(1));
	}

	[Fact]
	public void Load_OfAnEmptySave_FallsBackToTheDefault()
	{
		// An empty JSON array on disk must not count as a saved list; load still yields the two
		// default entries.
		File.WriteAllText(file, "[]");
		var a = new Achievement4Local_Impl(res);
		a.load();
		Assert.Equal(2, a.Count);
	}
}
