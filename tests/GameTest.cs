using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's state is static, as in the engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes, taps and steps frames as the example does, and reads what the
// game logged since the last look.
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected static GameManager Game { get { return GameManager.Instance; } }

	protected GameTest()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Engine.QuitRequested = false;
		var ads = AdsHandler.Instance;
		ads.FirstTimeFlag = ads.FirstSceneAdsFlag = ads.FirstSceneAdsShuffle = ads.LastSceneAdsFlag = ads.LastSceneAdsShuffle = false;
		Console.SetOut(output);
		Debug.Log("");
	}

	public void Dispose() { Console.SetOut(console); }

	protected string Logged()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	protected static GameObject Obj(string name) { return Scenes.Named(name); }

	protected static void Load(int scene)
	{
		Application.LoadLevel(scene);
		Engine.Step(Scenes.Frame);
	}

	protected static void Tap(string name, string method, object argument = null)
	{
		GameObject.Find(name).SendMessage(method, argument);
		Engine.Step(Scenes.Frame);
	}

	protected static void Wait(float seconds)
	{
		for (int frames = (int)Math.Round(seconds / Scenes.Frame); frames > 0; frames--) Engine.Step(Scenes.Frame);
	}

	protected static void Place(string name, Vector3 position)
	{
		Obj(name).transform.position = position;
		Engine.Step(Scenes.Frame);
	}

	// A player past the first run, with track 1 unlocked.
	protected static void Installed(int trackcounter = 1)
	{
		PlayerPrefsX.SetBool("isFirstTime", true);
		PlayerPrefsX.SetBool("sms_unlock_remove_ads", false);
		PlayerPrefs.SetInt("trackcounter", trackcounter);
	}

	// Starts a race on that level and mode; with no help screen, driving is free once the
	// level's notification has gone after 3 s.
	protected static void Race(int level, int mode, bool help = false, int trackcounter = 1)
	{
		Installed(trackcounter);
		Game.currentLevel = level;
		Game.selectedMode = mode;
		Game.helpEnable = help;
		Game.pauseStatus = Game.gameoverStatus = false;
		Load(2);
		if (!help) Wait(3.1f);
	}

	protected static void CatchAndWin()
	{
		Place("Player", Obj("CurrentLevel").transform.position);
		Wait(2.5f);
		Place("Player", Obj("Police").transform.position);
	}
}
