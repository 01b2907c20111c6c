/*
 * Drives the game through its levels with the host's text commands and checks what each step
 * leaves behind: control, mode, vehicle and colour choices, the service rings with their task
 * timer, gates, rings and stars, level completion and its bonuses, crashes with the rewarded-video
 * continue, the pause menu, the lucky-level reward, pedestrian reactions and pop-ups. Drive
 * bundles the launch-and-start sequence and the lookups of the car, the current level and the
 * pedestrian. Every test begins with a fresh launch, because the scripts' static state lives for
 * the whole process.
 */
using System;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

static class Drive
{
	/// <summary>
	/// Enters the paint, washing and lifter rings in turn and waits 5.5 s after each, by which time
	/// the task timer is hidden again (ServiceTasksRunInOrder checks this). It then enters
	/// FinalDestination and waits 6.1 s, after which LevelCompleteUI is shown.
	/// </summary>
	public static readonly string[] ToFinish =
	{
		"enter YellowRing_Paint", "wait 5.5", "enter YellowRing_Washing", "wait 5.5",
		"enter YellowRing_Lifter", "wait 5.5", "enter FinalDestination", "wait 6.1"
	};

	/// <summary>
	/// The prefs action runs after the launch has cleared PlayerPrefs, so its values are the only
	/// stored ones; the 0.1 s wait lets the menu scene start before the mode and level clicks.
	/// </summary>
	public static void StartAt(int mode, int level, Action prefs = null)
	{
		Game.Launch(prefs);
		Game.Play("wait 0.1");
		Game.StartLevel(mode, level);
	}

	/// <summary>
	/// Stores the highest unlocked level of a mode; with 3 stored for mode 2, selecting level 4
	/// leaves the menu (scene 0) loaded.
	/// </summary>
	public static void Unlocked(int mode, int level) { PlayerPrefs.SetInt("UnlockedLevels_Mode" + mode, level); }

	public static GameObject Car() { return Game.Find<PlayerController>().gameObject; }
	/// <summary>
	/// The car is kinematic while a service task or a crash holds it in place, and free again once
	/// the task ends or the continue video is finished.
	/// </summary>
	public static bool Kinematic() { return Car().GetComponent<Rigidbody>().isKinematic; }
	/// <summary>
	/// The level object the LevelManager is running, which holds the task list, the car positions,
	/// the paint door and the lifter tween.
	/// </summary>
	public static Level Current() { return Game.Find<LevelManager>().currlevel; }
	public static Animator Pedestrian() { return Game.Obj("Pedestrian").GetComponent<Animator>(); }
}

public class ChoiceTests
{
	[Fact]
	public void ControlChoiceShowsButtonsAndTiltSteers()
	{
		Game.Launch();
		// The control choice is made in the menu's options before the level starts, so the level
		// opens with the steering buttons shown.
		Game.Play("wait 0.1", "click Options CheckBoxClicked buttons");
		Game.StartLevel(1, 1);
		Assert.True(Game.Shown("SteeringButtons"));
		// A steering-button value of -1 reaches VehicleControl.steer after one 0.02 s frame.
		Game.Play("click MainCamera CarSteer -1", "wait 0.02");
		Assert.Equal(-1f, Drive.Car().GetComponent<VehicleControl>().steer);

		// Switching to tilt from the pause menu hides the on-screen buttons, and a tilt of 0.5
		// then sets steer to exactly 0.5.
		Game.Play("click UIManager PauseBtnClicked", "wait 0.1", "click PauseUI VehicleSettingsClicked",
			"click ControlSettings ControlSelection tilt", "click PauseUI Resume");
		Assert.False(Game.Shown("SteeringButtons"));
		Game.Play("tilt 0.5", "wait 0.02");
		Assert.Equal(0.5f, Drive.Car().GetComponent<VehicleControl>().steer);
	}

	[Fact]
	public void ModeAndLevelLoadTheirLevelAndSkyButLockedLevelsDoNot()
	{
		Game.Launch(() => Drive.Unlocked(2, 3));
		// Only levels up to 3 of mode 2 are unlocked, so selecting level 4 loads nothing and scene
		// 0 stays current.
		Game.Play("wait 0.1", "click UIController MissionModeSelected 2", "click LevelSelection LevelSelected 4");
		Assert.Equal(0, Application.loadedLevel);

		Game.Play("click LevelSelection LevelSelected 3", "wait 0.1");
		// Mode 2 level 3 shows the object Level_13, not Level_3, and switches the skybox material
		// to sky_evening.
		Assert.True(Game.Shown("Level_13"));
		Assert.False(Game.Shown("Level_3"));
		Assert.Equal("sky_evening", Game.Find<Skybox>().material.name);
	}

	[Fact]
	public void VehicleAndColourChoiceDriveTheChosenCar()
	{
		Game.Launch();
		// Index 1 in both lists selects the pickup body and the second entry of
		// LevelManager.CarColorList as its paint.
		Game.Play("wait 0.1", "click VehicleSelection VehicleSelected 1", "click VehicleSelection VehicleColorSelected 1");
		Game.StartLevel(1, 1);
		Assert.True(Game.Shown("PickupCar"));
		Assert.False(Game.Shown("SedanCar"));
		Assert.Equal(Game.Find<LevelManager>().CarColorList[1], Game.Obj("PickupCar_Body").GetComponent<MeshRenderer>().material.color);
	}
}

public class ServiceTests
{
	[Fact]
	public void ServiceTasksRunInOrder()
	{
		Drive.StartAt(1, 1);
		// Entering the paint ring makes the car kinematic at the level's paint position, enables
		// the paint door and shows the task timer.
		Game.Play("enter YellowRing_Paint");
		Assert.True(Drive.Kinematic());
		Assert.Equal(Drive.Current().carPos_Paint.localPosition, Drive.Car().transform.localPosition);
		Assert.True(Drive.Current().PaintDoorObj.enabled);
		Assert.True(Game.Shown("TaskTimer"));

		// After 5.5 s the task is done: the timer is hidden, the car is released and TaskList
		// moves from entry 0 to entry 1.
		Game.Play("wait 5.5");
		Assert.False(Game.Shown("TaskTimer"));
		Assert.False(Drive.Kinematic());
		Assert.True(Drive.Current().TaskList[1].activeSelf);
		Assert.False(Drive.Current().TaskList[0].activeSelf);

		Game.Play("enter YellowRing_Washing");
		Assert.True(Game.Shown("WashingPanel"));
		// The lifter ring parents the car to the lifter tween's transform, so it moves with the
		// tween.
		Game.Play("wait 5.5", "enter YellowRing_Lifter");
		Assert.Same(Drive.Current().tweenLifter.transform, Drive.Car().transform.parent);

		// The last task stays active, even when one more task is asked for.
		Game.Play("wait 5.5", "click Level_1 AssignNextTask");
		Assert.True(Drive.Current().TaskList[3].activeSelf);
	}

	[Fact]
	public void LeavingARingEarlyStopsTheTimer()
	{
		Drive.StartAt(1, 1);
		// Leaving the ring after 1 s stops the timer; even after 6 s in total, past the 5.5 s a
		// task needs, the first task stays current.
		Game.Play("enter YellowRing_Paint", "wait 1", "exit YellowRing_Paint", "wait 5");
		Assert.False(Game.Shown("TaskTimer"));
		Assert.True(Drive.Current().TaskList[0].activeSelf);
		Assert.False(Drive.Current().TaskList[1].activeSelf);
	}

	[Fact]
	public void GatesOpenAndRingsAndStarsAreCounted()
	{
		Drive.StartAt(1, 1);
		// 1.1 s after the car enters Gate_1, the barrier has dropped to y = -3 and the traffic
		// gate has turned 90 degrees around z.
		Game.Play("enter Gate_1", "wait 1.1");
		Assert.Equal(new Vector3(0, -3, 0), Game.Obj("Gate_1_Barrier").transform.localPosition);
		Assert.Equal(new Vector3(0, 0, 90), Game.Obj("TrafficGate_1").transform.localEulerAngles);

		// The ring and star are looked up before they are entered; afterwards UnityEngine.Object's
		// == reports the destroyed objects as null, which a plain reference check would not.
		GameObject ring = GameObject.Find("GreenPointer");
		GameObject star = GameObject.Find("StarHolder");
		string heard = Game.Heard("enter GreenPointer", "enter Star");
		Assert.True(ring == null);
		Assert.True(star == null);
		// Both counters are static; after the fresh launch, one pass of each reads 1.
		Assert.Equal(1, UIManager.RingCrossingCounter);
		Assert.Equal(1, UIController.LevelStar);
		Assert.Contains("one shot green_ring", heard);
		Assert.Contains("one shot star_collect", heard);
	}
}

public class LevelEndTests
{
	[Fact]
	public void LevelCompletePaysBonusesAndUnlocksTheNextLevel()
	{
		Drive.StartAt(1, 1);
		// Two ring passes and one star before the finish give the bonuses checked below: 100 for
		// the level, 50 for the star and 10 for the rings, 160 in total, which is also stored as
		// TotalScore.
		Game.Play("enter GreenPointer", "enter GreenPointer", "enter Star");
		string heard = Game.Heard(Drive.ToFinish);
		Assert.True(Game.Shown("LevelCompleteUI"));
		Assert.Contains("AudioSource: play level_complete", heard);
		Assert.Equal("100", Game.Label("LevelBonusText"));
		Assert.Equal("50", Game.Label("StarBonusText"));
		Assert.Equal("10", Game.Label("RingBonusText"));
		Assert.Equal("160", Game.Label("TotalBonusText"));
		Assert.Equal(160, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Energy"));
		// Finishing level 1 records its stars and raises the mode's unlocked level from 1 to 2,
		// which lets NextPressed load Level_2.
		Assert.Equal(2, LevelSelection.GetTotalStarsInEachLevel(1));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels_Mode1"));

		Game.Play("click LevelCompleteUI NextPressed", "wait 0.1");
		Assert.True(Game.Shown("Level_2"));
		Assert.False(Game.Shown("Level_1"));
	}

	[Fact]
	public void CrashThenFinishedVideoContinues()
	{
		Game.LaunchWithAds();
		Game.StartLevel(1, 1);
		// Right after the hurdle hit, the crash image is shown and the vehicle button hidden; the
		// pop-up offering the video appears only between 1 s and 2.1 s.
		Game.Play("hit Hurdles", "wait 1");
		Assert.True(Game.Shown("CrashedImg"));
		Assert.False(Game.Shown("VehiclesBtn"));
		Assert.False(Game.Shown("CrashPopUP"));

		Game.Play("wait 1.1");
		Assert.True(Game.Shown("CrashPopUP"));
		// A fully watched video closes the pop-up, hides the crash image, brings back the vehicle
		// button and frees the car.
		Game.Play("click CrashPopUP WatchVideoToContinue", "wait 0.1");
		Assert.False(Game.Shown("CrashPopUP"));
		Assert.False(Game.Shown("CrashedImg"));
		Assert.True(Game.Shown("VehiclesBtn"));
		Assert.False(Drive.Kinematic());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void PartlyWatchedVideoDoesNotContinue(bool heyzap)
	{
		// With true, Heyzap is started and its viewer closes early. With false, the Heyzap id is
		// emptied and the Unity Ads viewer skips instead.
		Game.LaunchWithAds(() => { if (!heyzap) PlayerPrefs.SetString("Heyzap", ""); });
		if (!heyzap)
		{
			HZIncentivizedAd.setDisplayListener(null);
			HZIncentivizedAd.Show();
		}
		Game.StartLevel(1, 1);
		Game.Play("hit Hurdles", "wait 2.1");
		HZIncentivizedAd.viewerClosesEarly = heyzap;
		Advertisement.viewerSkips = !heyzap;
		string heard = Game.Heard("click CrashPopUP WatchVideoToContinue", "wait 0.1");
		// Both flags are static, so they are cleared as soon as the clicks have been played and
		// later tests get full views.
		HZIncentivizedAd.viewerClosesEarly = Advertisement.viewerSkips = false;
		Assert.Contains(heyzap ? "incentivized_result_incomplete" : "result Skipped", heard);
		// Either early end keeps the pop-up open, shows the full-video message and leaves the car
		// kinematic.
		Assert.Equal("Watch Full Video To Continue Level", Game.Label("CrashMessage"));
		Assert.True(Game.Shown("CrashPopUP"));
		Assert.True(Drive.Kinematic());
	}

	[Fact]
	public void DecliningTheVideoEndsInGameOverAndHome()
	{
		Drive.StartAt(1, 1);
		Game.Play("hit Hurdles", "wait 2.1");
		// BackBtn declines the video: the game-over screen replaces the pop-up and plays its
		// sound, and Home then returns to scene 0 with the menu's UIController.
		string heard = Game.Heard("click CrashPopUP BackBtn");
		Assert.True(Game.Shown("GameOverUI"));
		Assert.False(Game.Shown("CrashPopUP"));
		Assert.Contains("AudioSource: play game_over", heard);

		Game.Play("click GameOverUI Home");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Game.Shown("UIController"));
	}

	[Fact]
	public void PauseMenuFreezesAndLeadsToSettingsStoreResumeReplayHome()
	{
		Drive.StartAt(1, 1);
		// Pausing sets Time.timeScale to 0 and hides the main camera behind PauseUI; settings and
		// store then open without closing the pause panel.
		Game.Play("click UIManager PauseBtnClicked", "wait 0.1");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Game.Shown("MainCamera"));
		Assert.True(Game.Shown("PauseUI"));

		Game.Play("click PauseUI VehicleSettingsClicked", "click PauseUI StoreBtnClicked");
		Assert.True(Game.Shown("ControlSettings"));
		Assert.True(Game.Shown("StoreUI"));

		Game.Play("click PauseUI Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Game.Shown("MainCamera"));
		Assert.False(Game.Shown("PauseUI"));

		// One ring is counted before Replay so that its reset of RingCrossingCounter to 0 is
		// visible; Replay and Home both put timeScale back to 1.
		Game.Play("enter GreenPointer", "click UIManager PauseBtnClicked", "wait 0.1", "click PauseUI Replay", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, UIManager.RingCrossingCounter);

		Game.Play("click UIManager PauseBtnClicked", "wait 0.1", "click PauseUI Home");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Application.loadedLevel);
	}
}

public class LuckyLevelTests
{
	[Fact]
	public void LuckyLevelBonusPaysGold()
	{
		// Level 3 must be unlocked for the level click to load it; finishing it enables the bonus
		// button and shows its hand pointer.
		Drive.StartAt(1, 3, () => Drive.Unlocked(1, 3));
		Game.Play(Drive.ToFinish);
		Assert.True(Game.Obj("BonusButton").GetComponent<Button>().interactable);
		Assert.True(Game.Shown("HandPointing"));
		Assert.Equal("on Level: 3", Game.Label("BonusText"));

		// The award is 100, 150 or 200 gold and is read back as the total cash; the message and
		// the gold_ sprite name the same amount.
		Game.Play("click GameStatePanel showRewardPOP");
		int gold = Constants.GetTotalCash();
		Assert.Contains(gold, new[] { 100, 150, 200 });
		Assert.True(Game.Shown("CongratsPanel"));
		Assert.Equal("You have been awarded with " + gold + " Gold", Game.Label("BonusMessage"));
		Assert.Equal("gold_" + gold, Game.Picture("Inventory"));

		// Closing the congratulations panel also disables the bonus button.
		Game.Play("click GameStatePanel disableCongratsPanel");
		Assert.False(Game.Shown("CongratsPanel"));
		Assert.False(Game.Obj("BonusButton").GetComponent<Button>().interactable);
	}

	[Fact]
	public void LuckyLevelIsClaimedOnce()
	{
		Drive.StartAt(1, 3, () => Drive.Unlocked(1, 3));
		Game.Play(Drive.ToFinish);
		// After replaying and finishing level 3 again, the button stays disabled and the text
		// names level 6.
		Game.Play("click GameStatePanel disableCongratsPanel", "click LevelCompleteUI Replay", "wait 0.1");
		Game.Play(Drive.ToFinish);
		Assert.True(Game.Shown("LevelCompleteUI"));
		Assert.False(Game.Obj("BonusButton").GetComponent<Button>().interactable);
		Assert.Equal("on Level: 6", Game.Label("BonusText"));
	}
}

public class PedestrianTests
{
	[Fact]
	public void AlertedPedestrianLooksAroundThenRunsAndCalms()
	{
		Drive.StartAt(1, 1);
		Animator anim = Drive.Pedestrian();
		// The pedestrian walks from the start.
		Assert.True(anim.GetBool("CanWalk"));

		// Key A alerts it: after one frame it stands, and 1.1 s later it runs. Key N calms it back
		// to walking.
		Game.Play("key A", "wait 0.02");
		Assert.True(anim.GetBool("CanStand"));
		Assert.False(anim.GetBool("CanWalk"));
		Game.Play("wait 1.1");
		Assert.True(anim.GetBool("CanRun"));
		Assert.False(anim.GetBool("CanStand"));

		Game.Play("key N", "wait 0.02");
		Assert.True(anim.GetBool("CanWalk"));
		Assert.False(anim.GetBool("CanRun"));
	}

	[Fact]
	public void RunHideRunAlertLoopsThroughItsSequence()
	{
		Drive.StartAt(1, 1);
		// Switched to Alert_Run_Hide_Run with normal running, the pedestrian stands, then runs,
		// after 2 s more neither runs nor stands, and 1 s later stands again.
		Game.Find<CharacterBehaviour>().OnAlert_Activity = CharacterBehaviour.OnAlertActivity.Alert_Run_Hide_Run;
		Game.Find<CharacterBehaviour>().Run = CharacterBehaviour.running.RunNormal;
		Animator anim = Drive.Pedestrian();
		Game.Play("key A", "wait 0.02");
		Assert.True(anim.GetBool("CanStand"));
		Game.Play("wait 1.1");
		Assert.True(anim.GetBool("CanRun"));
		Game.Play("wait 2");
		Assert.False(anim.GetBool("CanRun"));
		Assert.False(anim.GetBool("CanStand"));
		Game.Play("wait 1");
		Assert.True(anim.GetBool("CanStand"));
	}
}

public class PopUpTests
{
	[Fact]
	public void GenericPopUpWithoutBackButtonClosesAndResumesTime()
	{
		Drive.StartAt(1, 1);
		// The back button is closed and time frozen before the click, so the click alone has to
		// destroy the pop-up, restore a timeScale of 1 and leave the game-over screen hidden.
		Game.Play("open GenericPopUp", "close BackButton");
		Time.timeScale = 0;
		Game.Play("wait 0.1", "click GenericPopUp ButtonCLicked");
		// Obj returns null once the pop-up is destroyed.
		Assert.Null(Game.Obj("GenericPopUp"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Game.Shown("GameOverUI"));
	}

	[Fact]
	public void GenericPopUpBackShowsGameOver()
	{
		Drive.StartAt(1, 1);
		// The pop-up's back button destroys it and shows GameOverUI.
		Game.Play("open GenericPopUp", "wait 0.1", "click GenericPopUp BackButtonCLicked", "wait 0.1");
		Assert.Null(Game.Obj("GenericPopUp"));
		Assert.True(Game.Shown("GameOverUI"));
	}

	[Fact]
	public void MenuPopUpShowsItsTextsAndCloses()
	{
		Game.Launch();
		Game.Play("wait 0.1", "open PopUp");
		// InitPopUp fills the title, message and button labels from its first three arguments, in
		// that order.
		Game.Find<PopUp>().InitPopUp("No Energy", "Wait for a refill", "OK", "close");
		Assert.Equal("No Energy", Game.Label("PopUpTitle"));
		Assert.Equal("Wait for a refill", Game.Label("PopUpMessage"));
		Assert.Equal("OK", Game.Label("PopUpButtonText"));
		Game.Play("click PopUp BackBtn");
		Assert.Null(Game.Obj("PopUp"));
	}
}
