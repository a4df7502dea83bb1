/*
 * Drives the race scene (2) through GameTest.Race, which sets level, mode and help before loading
 * and, without help, waits 3.1 s for the level notification to pass. Tests move the player with
 * Place, tap Controlls handlers, and check GameManager fields, active objects, tweened positions
 * and audio. Mode 3 is won by reaching CurrentLevel, which catches the thief, and then Police;
 * mode 2 runs a fuel clock, and mode 1 logs free mode.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	[Fact]
	public void FirstRaceShowsHelpAndItsHidingStartsTheClock()
	{
		// With help on, Race does not wait, and helpEnable is already cleared by the load.
		Race(level: 2, mode: 2, help: true);
		Assert.Equal(new[] { false, true, false, false, false }, new[] { 1, 2, 3, 4, 5 }.Select(i => Obj("Level" + i).activeSelf));
		Assert.False(Game.helpEnable);
		Wait(1);
		// The help screen has tweened in within a second, but the clock stays stopped until it is
		// hidden.
		Assert.Equal(0, Obj("HelpScreen").transform.localPosition.x);
		Assert.False(Game.countingStatus);

		// Hiding help starts the clock, and the level notification then slides in.
		Tap("Controlls", "hideHelpScreen");
		Assert.True(Game.countingStatus && Game.startTimer);
		Wait(1);
		Assert.Equal(0, Obj("LevelPre2").transform.localPosition.x);
	}

	[Fact]
	public void FreeModeDropsTheLevelMarker()
	{
		Race(level: 3, mode: 1);
		Assert.False(Obj("Level3").activeSelf);
		Assert.Contains("Free Mode", Logged());
	}

	[Fact]
	public void CatchingThiefThenReachingPoliceWins()
	{
		Race(level: 1, mode: 3);
		Place("Player", Obj("CurrentLevel").transform.position);
		Assert.True(Game.isTheifCaught);
		Assert.True(Obj("BustedX1").activeSelf);
		Wait(2.5f);
		// The positions are compared through ToString, so they match only to the precision the
		// vector prints with.
		Assert.Equal(new Vector3(1107, 104.5f, 711).ToString(), Obj("Police").transform.position.ToString());

		Place("Player", Obj("Police").transform.position);
		Assert.True(Obj("WinSound").audio.isPlaying);
		// Winning level 1 advances currentLevel to 2 and raises trackcounter from 1 to 2.
		Assert.Equal(2, Game.currentLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("trackcounter"));
		Assert.False(Obj("GameOverText").activeSelf || Obj("PauseText").activeSelf || Obj("ResumeBtn").activeSelf);
		Assert.True(Obj("NextButton").activeSelf);
	}

	[Fact]
	public void ThiefIsCaughtOnlyWithBothWheelsInTheZone()
	{
		Race(level: 1, mode: 3);
		var zone = Obj("CurrentLevel").transform.position;
		// A 6-unit offset along z leaves the player short of the catch; the zone's centre catches
		// the thief.
		Place("Player", zone + new Vector3(0, 0, 6));
		Assert.False(Game.isTheifCaught);
		Place("Player", zone);
		Assert.True(Game.isTheifCaught);
	}

	[Theory]
	[InlineData(2, 2, 3, true)]  // the newest track unlocks the next
	[InlineData(1, 3, 3, true)]  // replaying a lower track unlocks nothing
	[InlineData(5, 5, 5, false)] // the last track: capped, and no Next button
	public void WinUnlocksAtMostOneTrack(int level, int stored, int expected, bool next)
	{
		// For example, level 2 with 2 stored raises the counter to 3; level 1 with 3 stored keeps
		// 3; level 5 with 5 stored stays at 5.
		Race(level, mode: 3, trackcounter: stored);
		CatchAndWin();
		Assert.Equal(expected, PlayerPrefs.GetInt("trackcounter"));
		Assert.Equal(next, Obj("NextButton").activeSelf);
	}

	[Fact]
	public void FuelRunsOutInModeTwo()
	{
		Race(level: 1, mode: 2);
		// 3.1 s in Race plus 56.9 s is 60 s after the load; timerTime has gone from 180, the value
		// other modes keep, to 120.
		Wait(56.9f);
		Assert.Equal(120, Game.timerTime);
		Assert.Equal(240, Obj("FuelGuage").transform.eulerAngles.z, 1);
		// By 160 s the low-fuel sound plays; once stopped it stays silent, so it is not restarted
		// every frame.
		Wait(100);
		Assert.True(Obj("FuelSound").audio.isPlaying);
		Obj("FuelSound").audio.Stop();
		Wait(1);
		Assert.False(Obj("FuelSound").audio.isPlaying);

		// At 185 s, past 180, the game is over, and only the game-over text shows on the dialog at
		// x 0.
		Wait(25);
		Assert.True(Game.gameoverStatus);
		Assert.True(Obj("GameOverSound").audio.isPlaying);
		Assert.False(Obj("WinText").activeSelf || Obj("PauseText").activeSelf || Obj("ResumeBtn").activeSelf || Obj("NextButton").activeSelf);
		Assert.Equal(0, Obj("DialogBox").transform.position.x);
	}

	[Fact]
	public void ClockNeverEndsOtherModes()
	{
		Race(level: 1, mode: 3);
		Wait(200);
		Assert.False(Game.gameoverStatus);
		Assert.Equal(180, Game.timerTime);
	}

	[Fact]
	public void PauseFreezesOnceDialogArrivesAndResumeRestores()
	{
		Race(level: 1, mode: 3);
		// Pausing adds FinalSceneAds at once, but time freezes only when the dialog arrives, a
		// second later.
		Tap("Controlls", "pauseButton");
		Assert.NotNull(Obj("ResettingObject").GetComponent("FinalSceneAds"));
		Assert.Equal(1, Time.timeScale);
		Wait(1);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(Obj("WinText").activeSelf);

		// Resuming undoes every pause effect, including the FinalSceneAds component, and the
		// dialog then tweens back to x -8.
		Tap("Controlls", "resumeBtn");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause || Game.pauseStatus);
		Assert.Null(Obj("ResettingObject").GetComponent("FinalSceneAds"));
		Wait(1);
		Assert.Equal(-8, Obj("DialogBox").transform.position.x);
		Assert.True(Obj("WinText").activeSelf && Obj("GameOverText").activeSelf && Obj("NextButton").activeSelf);
	}

	[Fact]
	public void DrivingButtonsWorkOnlyWhileDriving()
	{
		Race(level: 1, mode: 3);
		var car = Obj("Controlls").GetComponent<Controlls>();
		// Each Down tap sets its flag and the matching Up clears it; DriveForward's flag clears by
		// itself within a second.
		Tap("Controlls", "AccelDown");
		Tap("Controlls", "BreakDown");
		Assert.True(car.isAccelEnabled && car.isBreakEnabled);
		Tap("Controlls", "AccelUp");
		Tap("Controlls", "BreakUp");
		Assert.False(car.isAccelEnabled || car.isBreakEnabled);
		Tap("Controlls", "DriveForward");
		Wait(1);
		Assert.False(car.isDriveEnabled);
		Assert.Equal(-0.53f, Obj("Nob").transform.localPosition.y, 3);

		// While paused or after game over, the handlers leave all three flags false.
		Game.pauseStatus = true;
		Tap("Controlls", "AccelDown");
		Tap("Controlls", "DriveForward");
		Game.pauseStatus = false;
		Game.gameoverStatus = true;
		Tap("Controlls", "BreakDown");
		Assert.False(car.isAccelEnabled || car.isDriveEnabled || car.isBreakEnabled);
	}

	[Fact]
	public void CameraButtonAlternatesCamerasAndDashboard()
	{
		Race(level: 1, mode: 3);
		Assert.True(Obj("Main_Camera").camera.enabled);
		// Each tap swaps the enabled camera and moves the dashboard's local x between 0 and -8
		// within that frame.
		Tap("Controlls", "SetCurrentCamera");
		Assert.False(Obj("Main_Camera").camera.enabled);
		Assert.True(Obj("DashCamera").camera.enabled);
		Assert.Equal(0, Obj("DashBoard").transform.localPosition.x);
		Tap("Controlls", "SetCurrentCamera");
		Assert.True(Obj("Main_Camera").camera.enabled);
		Assert.Equal(-8, Obj("DashBoard").transform.localPosition.x);
	}

	[Fact]
	public void EndDialogButtonsReplayGoOnOrLeave()
	{
		Race(level: 1, mode: 3, trackcounter: 2);
		CatchAndWin();
		Wait(1);
		// Replay must put currentLevel back to 1, because the win moved it on to 2.
		Tap("Controlls", "replayBtn");
		Assert.Equal(1, Game.currentLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("Level1").activeSelf);

		// After the replay, the level notification needs 3.1 s again before the next catch.
		Wait(3.1f);
		CatchAndWin();
		Wait(1);
		Tap("Controlls", "NextBtn");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Obj("Level2").activeSelf);

		Tap("Controlls", "mainMenuBtn");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LoadingCarsShowsNotification()
	{
		Race(level: 1, mode: 3);
		// Loading cars hides Luguage, plays the box sound, and slides the Loaded notice to x 0.
		Tap("Controlls", "loadCars", 1);
		Assert.False(Obj("Luguage").activeSelf);
		Assert.True(Obj("BoxSound").audio.isPlaying);
		Wait(1);
		Assert.Equal(0, Obj("Loaded").transform.localPosition.x);
	}

	[Fact]
	public void TimerTextCanBeSet()
	{
		Race(level: 1, mode: 3);
		Utility.Instance.setStringTK2D(Obj("TimerTxt"), "2:59");
		Assert.Equal("2:59", Obj("TimerTxt").GetComponent<tk2dTextMesh>().text);
	}
}
