// The game's three scenes, built in code as the build settings and the inspector would set
// them up: objects named as the scripts look them up, scripts attached with their values.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each frame the host steps lasts this long, so "wait 1" runs 30 frames.
	/// </summary>
	public const float Frame = 1f / 30;

	/// <summary>
	/// This must run before the first LoadLevel, since a load looks its scene up by index in the
	/// registered table.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene(0, "MainMenu", MainMenu);
		Engine.AddScene(1, "TrackSelection", TrackSelection);
		Engine.AddScene(2, "Race", Race);
	}

	// The active object of that name, else an inactive one.
	public static GameObject Named(string name)
	{
		// Where several objects share a name, the one made first is returned within each search.
		return GameObject.Find(name) ?? Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(g => g.name == name);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are offsets from the parent: WheelFL
	/// sits 1 unit left of Player and 1.5 ahead.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		var obj = new GameObject(name);
		if (parent != null) obj.transform.parent = parent.transform;
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}

	/// <summary>
	/// The collider's box takes the object's scale, so size 10 gives a cube 10 units across,
	/// centred on the object.
	/// </summary>
	static GameObject Zone(string name, float x, float y, float z, float size, GameObject parent = null)
	{
		var zone = Make(name, x, y, z, parent);
		zone.transform.localScale = new Vector3(size, size, size);
		zone.AddComponent<Collider>();
		return zone;
	}

	static void Sound(string name) { Make(name).AddComponent<AudioSource>(); }

	/// <summary>
	/// Every scene makes its own AdsController and analytics object, with the same three scene
	/// names.
	/// </summary>
	static void Ads()
	{
		var ads = Make("AdsController").AddComponent<AdsController>();
		ads.GoogleAnalytics = Make("GAv3").AddComponent<GoogleAnalyticsV3>();
		ads.CbAndLBIntstlScene = "MainMenu";
		ads.LeadboltAlertScene = "TrackSelection";
		ads.HeyzapAndAdmobScene = "Race";
	}

	static void MainMenu()
	{
		Ads();
		Make("MainMenu").AddComponent<MainMenuScript>();
		Make("LockInApps").AddComponent<LockInApps>();
		var music = Make("BgSound");
		// Play comes first, so the source is already playing when BgSoundController is added and
		// its Awake runs.
		music.AddComponent<AudioSource>().Play();
		music.AddComponent<BgSoundController>();
		Make("StoreKitManager").AddComponent<StoreKitManager>();
		// These are bare objects with no components, there to be found by name and switched on and
		// off.
		foreach (var name in new[] { "HelpScreen", "ModeSelect", "ExitDialog", "RateUs" }) Make(name);
	}

	static void TrackSelection()
	{
		Ads();
		// The collection holds one name, so sprite index 0 is "level_lock".
		Make("Selection").AddComponent<SelectionScript>().collection = new tk2dSpriteCollectionData { spriteNames = new[] { "level_lock" } };
		Make("ProgressDialog");
		// Tracks 1 to 5 stand at x = -4, -2, 0, 2 and 4.
		for (int i = 1; i <= 5; i++) Make("Track" + i, 2 * i - 6, 0, 0);
	}

	static void Race()
	{
		Ads();
		var controlls = Make("Controlls").AddComponent<Controlls>();
		Make("Main_Camera").AddComponent<Camera>();
		Make("DashCamera").AddComponent<Camera>().enabled = false;
		// Both cameras are active and uniquely named here, so Named finds them at once; index 0 is
		// the enabled main camera.
		controlls.cameraArray = new[] { Named("Main_Camera"), Named("DashCamera") };
		controlls.dashBoard = Make("DashBoard");
		var dialog = Make("DialogBox");
		// These five are children of DialogBox, so switching the box off makes all of them
		// inactive in the hierarchy.
		foreach (var name in new[] { "GameOverText", "ResumeBtn", "WinText", "PauseText", "NextButton" }) Make(name, 0, 0, 0, dialog);
		foreach (var name in new[] { "HelpDialog1", "Animation", "AnimationCamera", "Ice", "IceOnVeh", "FuelGuage", "Pin", "Luguage", "ResettingObject" }) Make(name);
		Make("TimerTxt").AddComponent<tk2dTextMesh>();
		Make("Nob", 3.38f, 0.28f, 6.916002f);
		Make("HelpScreen", -8, 0, 6);
		Make("Loaded", -8, 0, 6);
		// The five BustedX objects share (-10, 0, 6), and the five LevelPre objects share (-8, 0,
		// 6) with HelpScreen and Loaded.
		for (int i = 1; i <= 5; i++) { Make("BustedX" + i, -10, 0, 6); Make("LevelPre" + i, -8, 0, 6); }
		foreach (var name in new[] { "FuelSound", "GameOverSound", "WinSound", "BoxSound" }) Sound(name);

		// The player's car: its wheels and body follow it.
		var player = Make("Player");
		Make("WheelFL", -1, 0, 1.5f, player);
		Make("WheelFR", 1, 0, 1.5f, player);
		Make("WheelRL", -1, 0, -1.5f, player);
		Make("WheelRR", 1, 0, -1.5f, player);
		// Zone makes a cube of side 2 and the scale is then replaced, so the body box is 2 wide, 1
		// high and 4 long, centred 0.5 above the car.
		Zone("Body", 0, 0.5f, 0, 2, player).transform.localScale = new Vector3(2, 1, 4);

		// Where each level's thief waits, and the police station, which Controlls moves per level.
		for (int i = 1; i <= 5; i++) Zone("CurrentLevel", 0, 0, 0, 10, Make("Level" + i, 100 * i, 0, 100));
		Zone("Police", 0, 0, 0, 10, Make("Level", 0, 0, -200));

		// Traffic: a car driving round three waypoints.
		var traffic = Zone("Traffic", 0, 0, -50, 2);
		// The Rigidbody lets the engine move Traffic by its velocity and send it trigger messages
		// when its box meets another collider.
		traffic.AddComponent<Rigidbody>();
		var car = traffic.AddComponent<waypoints>();
		car.speed = 5;
		car.target = new[] { Zone("Waypoint1", 20, 0, -50, 2), Zone("Waypoint2", 20, 0, -80, 2), Zone("Waypoint3", -10, 0, -65, 2) }.Select(w => w.transform).ToArray();
		// Four wheel objects sit at the car's origin as its children, so they move with it.
		car.Wheelmesh = Enumerable.Range(1, 4).Select(i => Make("TrafficWheel" + i, 0, 0, 0, traffic).transform).ToArray();

		var people = Make("Population", 30, 0, 30).AddComponent<MovePopulation>();
		people.destPoint = Make("PopulationDest", 40, 0, 30);
		people.time = 4;

		var path = Make("PathVehicle", 0, 0, 60).AddComponent<ItweenPutonPath>();
		path.waypointArray = new[] { Make("PathPoint1", 0, 0, 60), Make("PathPoint2", 20, 0, 60), Make("PathPoint3", 20, 0, 80), Make("PathPoint4", 0, 0, 80) }.Select(p => p.transform).ToArray();

		Zone("TestingZone", 0, 0, -150, 10).AddComponent<Testing>();
	}
}
