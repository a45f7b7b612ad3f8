using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// DevTools as the game uses it: a Vo's cloneVo, the Factory_* table read, the goddess chest's weighted pick.
public class SharedClassesTests
{
	/// <summary>
	/// GAME_DATA points the saved data at a temp folder of its own.
	/// </summary>
	static readonly string Dir = Path.Combine(Path.GetTempPath(), "game_tests_shared");

	const string GoddessChests = "<?xml version=\"1.0\" encoding=\"utf-8\"?><ArrayOfVo_GoddessChest>"
		+ "<Vo_GoddessChest><id>GC_A</id><itemId>DJ_8</itemId><count>3</count><probability>0.3</probability></Vo_GoddessChest>"
		+ "<Vo_GoddessChest><id>GC_B</id><itemId>DJ_9</itemId><count>1</count><probability>0.2</probability></Vo_GoddessChest>"
		+ "<Vo_GoddessChest><id>GC_Z</id><itemId>DJ_10</itemId><count>1</count><probability>0</probability></Vo_GoddessChest>"
		+ "</ArrayOfVo_GoddessChest>";

	public SharedClassesTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA", Dir);
		// Each test starts with no engine or prefs state left from the one before.
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		// The ConstLoad table is created with no bundle behind it.
		Factory_ConstLoad.creatInstance(new AssetBundleRes(null));
	}

	// A bundle as the resource host serves it: a zip of named text assets.
	internal static AssetBundleRes Bundle(params string[] nameAndText)
	{
		// leaveOpen keeps ms usable after the archive is disposed. Disposing writes the zip's
		// central directory, so ToArray must come after it.
		var ms = new MemoryStream();
		using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			for (int i = 0; i < nameAndText.Length; i += 2)
				using (var w = zip.CreateEntry(nameAndText[i]).Open())
					w.Write(Encoding.UTF8.GetBytes(nameAndText[i + 1]));
		return new AssetBundleRes(AssetBundle.FromZip(ms.ToArray()));
	}

	[Fact]
	public void CloneVo_KeepsTheXorHiddenPrivateFields()
	{
		Service.init(null);
		Vo_ConstLoad table = Factory_ConstLoad.instance.getCL(), copy = Service.instance.f_getConstLoad();
		// Service hands out a separate copy that holds the same values.
		Assert.NotSame(table, copy);
		Assert.Equal(5, copy.speakRefreshTime);
		Assert.Equal(table.playerName, copy.playerName);
	}

	// The Factory reads its XML table from the bundle; a chest is picked by its odds, the rest of a hundred gives nothing.
	[Fact]
	public void GoddessChest_IsPickedByItsOdds_TheRestOfAHundredGivesNothing()
	{
		Factory_GoddessChest.creatInstance(Bundle("goddessChest.xml", GoddessChests));
		List<Vo_GoddessChest> rows = Factory_GoddessChest.instance.getGCs();
		Assert.Equal(new[] { "GC_A", "GC_B", "GC_Z" }, rows.Select(r => r.id));
		Assert.Equal("DJ_8", rows[0].itemId);
		Assert.Equal(3, rows[0].count);
		Assert.Equal(0.2f, rows[1].probability);
		var items = new ServiceUnit_Item(new ServiceArchive());
		var got = new Dictionary<string, int> { { "none", 0 }, { "GC_A", 0 }, { "GC_B", 0 }, { "GC_Z", 0 } };
		// 4000 draws are expected to give GC_A 1200 (0.3), GC_B 800 (0.2) and none 2000 (the
		// remaining 0.5); the ranges allow ±150.
		for (int i = 0; i < 4000; i++)
		{
			Vo_GoddessChest gc = items.getGCByProbability();
			got[gc == null ? "none" : gc.id]++;
		}
		Assert.InRange(got["GC_A"], 1050, 1350);
		Assert.InRange(got["GC_B"], 650, 950);
		Assert.InRange(got["none"], 1850, 2150);
		// A row with probability 0 is never picked.
		Assert.Equal(0, got["GC_Z"]);
	}

	[Fact]
	public void WeightedPick_WithAllWeightsZero_PicksNothing()
	{
		// With all weights zero, the pick is 3: the list's count, one past its last index.
		Assert.Equal(3, DevTools.getObjByOdds(new List<int> { 0, 0, 0 }));
	}
}
