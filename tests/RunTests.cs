using System;
using UnityEngine;
using Xunit;

// A run as the player drives it through the frame loop: the host's swipes reach CPlayer, the road (RunwayController,
// ObstacleController, the factories) brings coins and obstacles whose collisions go through Service, the HUD follows.
// A new player's stage is the endless one ("0"): its first road (roads0_RT_0_0) is fixed: middle-lane coins from z 21, a barrier in the left lane at z 71.
public class RunTests
{
	static CPlayer Runner => CPlayer.Instance;
	static float Z => Runner.transform.position.z;
	static CPlayerState.ENUMPLAYERSTATE State => Runner.stateEnum;

	/// <summary>
	/// Steps game time in 0.1 s waits until done or the time is up. It does not fail on timeout;
	/// the caller asserts.
	/// </summary>
	static void Until(Func<bool> done, float seconds = 10) { for (float t = 0; t < seconds && !done(); t += 0.1f) GameBoot.Run("wait 0.1"); }
	/// <summary>
	/// Also stops once the runner leaves RUNNING, so a crash or the finish ends the wait early.
	/// </summary>
	static void RunTo(float z) => Until(() => Z >= z || State != CPlayerState.ENUMPLAYERSTATE.RUNNING);

	// A new player skips the novice run and starts his stage from the menu; its story plays, then the run, then the camera lets him move.
	static void StartStage()
	{
		GameBoot.Boot();
		foreach (string at in new[] { "CGuideEntry/BTN_1", "CGuideSkipWindow/BTN_1", "CGuideReward/m_RewardBtn", "CFriendsTopListWindow/BTN_1", "CPlayerInfoMainWindow/BTN_1" })
			GameBoot.Run("click UI Root/Camera/" + at);
		// Swipes are sent only once both hold.
		Until(() => State == CPlayerState.ENUMPLAYERSTATE.RUNNING && CameraController.Instance.CanMovePlayer);
	}

	// The tutorial (a new player's first run): it stops at each gesture it shows and waits for that swipe.
	static void Gesture(string swipe)
	{
		Until(() => State == CPlayerState.ENUMPLAYERSTATE.GUIDE);
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_GuideWindow));
		GameBoot.Run("swipe " + swipe);
		Assert.Equal(CPlayerState.ENUMPLAYERSTATE.RUNNING, State);
	}

	[Fact]
	public void AStageRunChangesLanesCollectsCoinsAndEndsAtABarrierWithTheReviveOffer()
	{
		StartStage();
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_Running));
		// Lane 1 is the middle lane, where the runner starts.
		Assert.Equal(1, Runner.trackIndex);
		// z 32 is past the middle-lane coins that start at z 21, so some gold is counted.
		RunTo(32);
		int gold = (int)Math.Round(Service.instance.td_getRunData().result.gold);
		Assert.True(gold > 0);
		// The HUD coin label shows the same rounded gold.
		Assert.Equal(gold.ToString(), ((CPlayingWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_Running)).m_CoinsLabel.text);

		GameBoot.Run("swipe left");
		// Gives the lane change 0.3 s to finish.
		GameBoot.Run("wait 0.3");
		Assert.Equal(0, Runner.trackIndex);
		Assert.Equal(Track.Instance.GetTrackX(0), Runner.transform.position.x, 2);
		// Lane 0 sits one spacing left of the middle lane.
		Assert.Equal(-Track.Instance.trackSpacing, Runner.transform.position.x, 2);

		// Staying in the left lane meets the barrier at z 71; RunTo stops at the death.
		RunTo(100);
		Assert.Equal(CPlayerState.ENUMPLAYERSTATE.DIE, State);
		// The death comes in the few metres before the barrier.
		Assert.InRange(Z, 65f, 71f);
		Assert.Equal("arrested", Service.instance.td_getRunData().result.roleStatus);
		Until(() => GameBoot.IsOpen(ENUMWINDOWID.Win_WaittingRevive));
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_WaittingRevive));
	}

	// A roadblock is no wall: Service has no outcome for running into it head-on ("Hit"), so it is a trigger and the touch ends the run.
	[Fact]
	public void RunningIntoARoadblockEndsTheRunInsteadOfStoppingTheRunner()
	{
		StartStage();
		// Placed 10 m ahead of the runner; the run goes 20 m on, so the runner must reach it.
		CObstacleFactoryManager.instance.GetObstacleFactoryByStrID("LZ_1").MakeObstacle(new Vo_Road { objectId = "LZ_1" }, Service.instance.f_getObstacle("LZ_1", 0), new Vector3(Track.Instance.GetTrackX(0) - 1, 0, 0), new Vector3(4, 0, Z + 10), null);
		RunTo(Z + 20);
		Assert.Equal(CPlayerState.ENUMPLAYERSTATE.DIE, State);
		Assert.Equal("arrested", Service.instance.td_getRunData().result.roleStatus);
	}

	// The goddess: the girl button (shown by the scene's state machine startTime_G after the start) summons her; the goddess pieces and
	// the vehicle key in the middle lane of the second road fly to the HUD: her icon plays as a piece lands, the key count changes as the key lands.
	[Fact]
	public void TheGirlButtonShowsAfterItsTimeAndSummonsTheGoddessAndPickedUpItemsLandOnTheHud()
	{
		StartStage();
		CPlayingWindow hud = (CPlayingWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_Running);
		// Before their time, none of the three HUD buttons shows.
		Assert.False(hud.m_GirlBtn.gameObject.activeSelf || hud.m_btn_DJ1.gameObject.activeSelf || hud.m_btn_DJ18.gameObject.activeSelf);
		string keys = hud.m_CarBtn.m_Label.text;
		Until(() => hud.m_GirlBtn.gameObject.activeSelf);
		GameBoot.Run("click " + GameBoot.Cam + "CPlayingWindow/BTN_2");
		Assert.True(GoddessController.Instance.IsShowingGoddess);
		Assert.Equal(1, Service.instance.td_getRunData().result.times_useGoddess);
		Assert.False(hud.girlBtnBoxColldier.enabled); // her cool-down

		// z 132 is on the second road, past its middle-lane pieces and key.
		RunTo(132);
		// Gives each pickup 2 s to fly to the HUD.
		Until(() => hud.collectionGirlAni.activeSelf, 2); // a piece landed on her icon
		Assert.True(hud.collectionGirlAni.activeSelf);
		Until(() => hud.m_CarBtn.m_Label.text != keys, 2);
		Assert.Equal((int.Parse(keys) + 1).ToString(), hud.m_CarBtn.m_Label.text);
	}

	[Fact]
	public void AJumpInTimeClearsTheBarrier()
	{
		StartStage();
		RunTo(40);
		// Moves into the barrier's lane, so only the jump can save the run.
		GameBoot.Run("swipe left");
		RunTo(60);
		// A jump at z 60 clears the barrier at z 71. The height check shows the jump began at
		// once.
		GameBoot.Run("swipe up");
		Assert.True(Runner.transform.position.y > 1.5f);
		RunTo(85);
		Assert.Equal(CPlayerState.ENUMPLAYERSTATE.RUNNING, State);
		Assert.True(Z >= 85);
	}

	[Fact]
	public void TheTutorialRunStopsAtItsFirstGestureAndGoesOnOnlyAfterTheRightSwipe()
	{
		GameBoot.Boot();
		GameBoot.Run("click UI Root/Camera/CGuideEntry/BTN_1");
		Until(() => State == CPlayerState.ENUMPLAYERSTATE.GUIDE);
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_GuideWindow));
		float z = Z;
		// A wrong swipe: the runner stays in GUIDE, neither moving forward nor changing lane.
		GameBoot.Run("swipe left");
		GameBoot.Run("wait 1");
		Assert.Equal(CPlayerState.ENUMPLAYERSTATE.GUIDE, State);
		Assert.Equal(z, Z, 2);
		Assert.Equal(1, Runner.trackIndex);

		// Right is the gesture the tutorial waits for first.
		GameBoot.Run("swipe right");
		GameBoot.Run("wait 1");
		Assert.Equal(CPlayerState.ENUMPLAYERSTATE.RUNNING, State);
		Assert.False(GameBoot.IsOpen(ENUMWINDOWID.Win_GuideWindow));
		Assert.Equal(2, Runner.trackIndex);
		Assert.True(Z > z + 10);
	}

	// Past the four gestures (hitting the roadblocks while rolling: the tutorial never ends in a crash) the magnet lies in the lane:
	// picked up it pulls coins for its count down, and ends with the run at the finish line.
	[Fact]
	public void ThePickedUpMagnetWorksUntilTheTutorialRunEndsAtTheFinish()
	{
		GameBoot.Boot();
		GameBoot.Run("click UI Root/Camera/CGuideEntry/BTN_1");
		// The four gestures in the order the tutorial asks for them.
		foreach (string swipe in new[] { "right", "left", "up", "down" }) Gesture(swipe);
		RunTo(160);
		// Up to z 160 the magnet is not picked up yet; by z 168 it is.
		Assert.False(Magnet.Instance.effect.activeSelf);
		RunTo(168);
		Assert.True(Magnet.Instance.effect.activeSelf);
		Assert.Contains(Clock.getInstance().getAllItemCD(), cd => cd.objId == "DJ_2");

		Until(() => State != CPlayerState.ENUMPLAYERSTATE.RUNNING);
		Assert.Equal(CPlayerState.ENUMPLAYERSTATE.VICTORY, State);
		// 2 s after the finish, the magnet effect and its DJ_2 countdown are gone.
		GameBoot.Run("wait 2");
		Assert.False(Magnet.Instance.effect.activeSelf);
		Assert.DoesNotContain(Clock.getInstance().getAllItemCD(), cd => cd.objId == "DJ_2");
	}
}
