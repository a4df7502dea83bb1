// Plays the engine's part: registers the scenes, loads the main menu, runs frames and takes
// the player's actions from standard input, one a line, until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		// LoadLevel only queues index 0. The Step after it builds the main menu and runs its
		// scripts' Start, so the game is on screen before the first line is read.
		Application.LoadLevel(0);
		Engine.Step(Scenes.Frame);
		string line;
		// The loop stops at the end of input, where ReadLine gives null, or once Application.Quit
		// has set QuitRequested, even if lines are left unread.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			// A run of spaces counts as one separator, so a blank or space-only line gives no
			// words and is skipped after it is echoed.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// Named falls back to inactive objects, so tap below also needs the target to be
			// active, while place and show accept an inactive one.
			var target = words.Length > 1 ? Scenes.Named(words[1]) : null;
			if (words[0] == "tap" && words.Length >= 3 && target != null && target.activeInHierarchy)
			{
				// The store's answers reach the game from the store, never from a tap.
				if (words[1] == "StoreKitManager" || words[2] == "remove_ads") { Console.WriteLine("only the store can answer a purchase"); continue; }
				// The fourth word goes as an int when it parses, else as text: "tap A B 3" calls
				// B(3) on A's scripts, "tap A B x" calls B("x"), and with only three words B is
				// called with no argument.
				target.SendMessage(words[2], words.Length < 4 ? null : int.TryParse(words[3], out int n) ? n : words[3]);
				// One frame follows, so Start, Update and any coroutine the message began get to
				// run before the next line is read.
				Engine.Step(Scenes.Frame);
			}
			else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				for (int frames = (int)Math.Round(seconds / Scenes.Frame); frames > 0 && !Engine.QuitRequested; frames--) Engine.Step(Scenes.Frame);
			else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
			{
				// Held keys are cleared at the end of each Step, so the key reads as down for
				// exactly this one frame.
				Engine.HoldKey(key);
				Engine.Step(Scenes.Frame);
			}
			else if (words[0] == "place" && words.Length == 5 && target != null)
			{
				// This sets the world position, not the local one; an object under a parent keeps
				// that parent.
				target.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
				Engine.Step(Scenes.Frame);
			}
			else if (words[0] == "show" && target != null)
				Show(target);
			else
				Console.WriteLine("unknown object or line: " + line);
		}
	}

	/// <summary>
	/// Parsed with the invariant culture, so "1.5" needs a dot whatever the machine's locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// What the screen shows of an object.
	static void Show(GameObject obj)
	{
		// This first part is always present: world position, Euler angles each in 0..360, and
		// local scale.
		var parts = new List<string> { (obj.activeInHierarchy ? "active" : "inactive") + " at " + obj.transform.position + ", turned " + obj.transform.eulerAngles + ", scale " + obj.transform.localScale };
		if (obj.audio != null) parts.Add(obj.audio.isPlaying ? "sound playing" : "sound stopped");
		if (obj.camera != null) parts.Add(obj.camera.enabled ? "camera on" : "camera off");
		var sprite = obj.GetComponent<tk2dSprite>();
		// A negative spriteId means no sprite is set; any other id indexes the collection's sprite
		// names.
		if (sprite != null) parts.Add("sprite " + (sprite.spriteId < 0 ? "none" : sprite.Collection.spriteNames[sprite.spriteId]));
		var text = obj.GetComponent<tk2dTextMesh>();
		if (text != null) parts.Add("text \"" + text.text + "\"");
		var children = new List<string>();
		// Enumerating a Transform yields only direct children, in the order their objects were
		// created.
		foreach (Transform child in obj.transform) children.Add(child.gameObject.name);
		if (children.Count > 0) parts.Add("children " + string.Join(", ", children));
		Console.WriteLine(obj.name + ": " + string.Join("; ", parts));
	}
}
