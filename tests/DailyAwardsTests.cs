/*
 * Daily sign-in tests run Service's da_* calls against a fresh local record for each test, with
 * days advanced by GameBoot.DaysPass. They check the consecutive-day count, today's remaining
 * awards as read from the table, what happens on a second sign the same day, and the reset after a
 * missed day. They also check that the sign-in and share kinds keep separate state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Daily sign-in (IDailyAwards) as GameDoor sets it up and Service's da_* calls use it; table DailyAwards.json = 1,1,2,2,3,3,3.
public class DailyAwardsTests
{
	static readonly string Dir = Path.Combine(Path.GetTempPath(), "game_tests_daily");
	Service s;

	/// <summary>
	/// xUnit builds a new instance for each test, so this setup runs before every test. It points
	/// GAME_DATA at a temp folder and clears the engine and PlayerPrefs so that no sign state
	/// carries over. Daily awards are then read from the default table.
	/// </summary>
	public DailyAwardsTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA", Dir);
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Service.init(null);
		s = Service.instance;
		s.dailyAwards = new DailyAwards4Local();
		s.dailyAwards.readDefault(new AssetBundleRes(null));
		s.dailyShare = new Daily_Share();
	}

	[Fact]
	public void FirstSign_StartsTheRunAtDayOne_AndOpensTodaysAwards()
	{
		Assert.Equal(0, s.da_todayAwardsSurplusAwards());
		Assert.Equal(1, s.da_sign());
		Assert.Equal(1, s.da_getSignConsecutiveDays());
		Assert.Equal(1, s.da_todayAwardsSurplusAwards());
	}

	[Fact]
	public void SignTwiceTheSameDay_GivesNoSecondSign()
	{
		s.da_sign();
		Assert.Equal(0, s.da_sign());
		Assert.Equal(1, s.da_getSignConsecutiveDays());
	}

	[Fact]
	public void ConsecutiveDays_CountUp_AwardsFollowTheTable_ThenStayAtTheLastDay()
	{
		// The first seven entries are the table. Days 8 and 9 repeat the last value, 3, because a
		// run longer than the table stays at the last day.
		int[] table = { 1, 1, 2, 2, 3, 3, 3, 3, 3 };
		s.da_sign();
		for (int day = 2; day <= table.Length; day++)
		{
			GameBoot.DaysPass(1);
			Assert.Equal(day, s.da_sign());
			Assert.Equal(table[day - 1], s.da_todayAwardsSurplusAwards());
		}
	}

	[Fact]
	public void MissedDay_BreaksTheRun_AndTheNextSignStartsAgain()
	{
		s.da_sign();
		GameBoot.DaysPass(1);
		Assert.Equal(2, s.da_sign());
		// Passing two days skips one whole day, so the run is broken: the count and awards read 0
		// until the next sign starts again at day 1.
		GameBoot.DaysPass(2);
		Assert.Equal(0, s.da_getSignConsecutiveDays());
		Assert.Equal(0, s.da_todayAwardsSurplusAwards());
		Assert.Equal(1, s.da_sign());
	}

	[Fact]
	public void Receiving_UsesUpTodaysAwards_AndTheNextDayGivesNewOnes()
	{
		s.da_sign();
		GameBoot.DaysPass(1);
		s.da_sign();
		GameBoot.DaysPass(1);
		// This is the third consecutive sign, so the table gives 2 awards. One receive leaves 1,
		// and _All takes the rest.
		s.da_sign();
		Assert.True(s.dailyAwards.try2ReceiveTodayAwards());
		Assert.Equal(1, s.da_todayAwardsSurplusAwards());
		Assert.True(s.dailyAwards.try2ReceiveTodayAwards_All());
		Assert.False(s.dailyAwards.try2ReceiveTodayAwards());
		Assert.False(s.dailyAwards.try2ReceiveTodayAwards_All());
		GameBoot.DaysPass(1);
		s.da_sign();
		// The fourth day's table entry is 2, so the awards are refilled after being used up.
		Assert.Equal(2, s.da_todayAwardsSurplusAwards());
	}

	[Fact]
	public void EachDailyKindKeepsItsOwnSignState()
	{
		// Signing the daily awards leaves the share kind untouched: it still has 0 awards and its
		// own first sign returns 1.
		s.da_sign();
		Assert.Equal(0, s.dailyShare.todayAwardsSurplusAwards());
		Assert.Equal(1, s.dailyShare.sign());
	}
}
