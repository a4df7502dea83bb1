/*
 * Checks what the scenes do without the player's controls: the ad calls each load logs, a traffic
 * car's waypoint loop and its stop near the player, timed pedestrian and path-vehicle movement,
 * and a zone that logs a win. Count tallies log lines that begin with a given prefix, in text read
 * through GameTest.Logged.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	/// <summary>
	/// Splitting on newlines lets each prefix be matched at the start of a single logged line.
	/// </summary>
	static int Count(string log, string line) { return log.Split('\n').Count(l => l.StartsWith(line)); }

	[Fact]
	public void AdsInitialiseOnceAndEachSceneShuffleAlternates()
	{
		Installed();
		var menu = new List<string>();
		// The ad SDK starts only on the first load; after that, starts cycle through no
		// interstitial and two different ones.
		for (int i = 0; i < 4; i++)
		{
			Load(0);
			string log = Logged();
			menu.Add(log.Contains("showLeadBoltInterstitial") ? "Leadbolt" : log.Contains("[Chartboost] interstitial shown") ? "Chartboost" : "none");
			Assert.Equal(i == 0 ? 1 : 0, Count(log, "[Heyzap] started"));
			// Each scene's banner replaces the one before.
			if (i > 0) Assert.Equal(1, Count(log, "[AdMob] banner destroyed"));
		}
		Assert.Equal(new[] { "none", "Leadbolt", "Chartboost", "none" }, menu);

		Load(1);
		Assert.Contains("showAlert", Logged());

		// The race scene and the end-of-game dialogs share the Heyzap/AdMob shuffle.
		Race(level: 1, mode: 3);
		// The race load shows no interstitial; pauses alternate between two networks until the
		// removal flag is set.
		Assert.DoesNotContain("interstitial shown", Logged());
		Tap("Controlls", "pauseButton");
		Assert.Contains("[Heyzap] interstitial shown", Logged());
		Tap("Controlls", "resumeBtn");
		Tap("Controlls", "pauseButton");
		Assert.Contains("[AdMob] interstitial shown", Logged());
		Tap("Controlls", "resumeBtn");
		PlayerPrefsX.SetBool("sms_unlock_remove_ads", true);
		Tap("Controlls", "pauseButton");
		Assert.DoesNotContain("interstitial shown", Logged());
	}

	[Fact]
	public void TrafficFollowsWaypointsAndStopsForThePlayer()
	{
		Race(level: 1, mode: 3);
		var car = Obj("Traffic").GetComponent<waypoints>();
		var reached = new List<int>();
		// One frame step at a time, for up to 900 frames, each change of waypoint index is
		// recorded until there are three; 1, 2, 0 shows the index wrapping to the start.
		for (int frame = 0; frame < 900 && reached.Count < 3; frame++)
		{
			int before = car.waypoint;
			Wait(Scenes.Frame);
			if (car.waypoint != before) reached.Add(car.waypoint);
		}
		Assert.Equal(new[] { 1, 2, 0 }, reached);
		Assert.False(Obj("Waypoint3").activeSelf);
		Assert.True(Obj("Waypoint1").activeSelf);

		// With the player on it the car holds still for a second; moving the player to the origin
		// lets it drive on.
		Place("Player", Obj("Traffic").transform.position);
		var stopped = Obj("Traffic").transform.position;
		Wait(1);
		Assert.Equal(stopped.ToString(), Obj("Traffic").transform.position.ToString());
		Place("Player", new Vector3(0, 0, 0));
		Wait(1);
		Assert.NotEqual(stopped.ToString(), Obj("Traffic").transform.position.ToString());
	}

	[Fact]
	public void PedestriansWalkThereAndBack()
	{
		Race(level: 1, mode: 3);
		// 1.1 s more puts this 4.2 s after the load, when the pedestrian is at x 40 facing 180
		// degrees.
		Wait(4.2f - 3.1f);
		Assert.Equal(40, Obj("Population").transform.position.x, 0);
		Assert.Equal(180, Obj("Population").transform.eulerAngles.y, 1);
		Wait(4);
		Assert.Equal(30, Obj("Population").transform.position.x, 0);
	}

	[Fact]
	public void PathVehicleGoesRoundAndStartsOver()
	{
		Race(level: 1, mode: 3);
		// 25 s after the load the vehicle is near x 20, z 70; 26 s later it is back near the start
		// at z 60.
		Wait(25 - 3.1f);
		Assert.Equal(20, Obj("PathVehicle").transform.position.x, 1);
		Assert.Equal(70, Obj("PathVehicle").transform.position.z, 0);
		Wait(26);
		Assert.True(Obj("PathVehicle").transform.position.x < 2);
		Assert.Equal(60, Obj("PathVehicle").transform.position.z);
	}

	[Fact]
	public void TestingZoneWinsWithBothLeftTyresInside()
	{
		Race(level: 1, mode: 3);
		var zone = Obj("TestingZone").transform.position;
		// Five units back along z is outside the zone; its centre logs the win.
		Place("Player", zone + new Vector3(0, 0, -5));
		Assert.DoesNotContain("You win !", Logged());
		Place("Player", zone);
		Assert.Contains("You win !", Logged());
	}
}
