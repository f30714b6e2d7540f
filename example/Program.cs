// The start: it does the engine's part for the game's scripts and no more. It builds the scenes
// (Scenes), runs frames of 1/60 s and turns typed lines into clicks, keys, swipes, contacts and waits;
// after each line it prints the active panels and the text of every active Text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		Boot (Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
			Print ();
		}
	}

	/// <summary>Opens the saved game in prefsFile, builds the kept GameMaster object and loads the main menu.</summary>
	public static void Boot (string prefsFile)
	{
		PlayerPrefs.Open (prefsFile);
		Engine.Boot (Scenes.Kept, Scenes.Build, 1);
		Frame ();
		Print ();
	}

	public static void Run (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words [1] : "";
		switch (words.FirstOrDefault ()) {
		case "click": Click (arg); break;
		case "key": Key (arg); break;
		case "swipe": Swipe (arg); break;
		case "hit": Hit (arg); break;
		case "wait" when float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			for (int i = 0; i < Math.Round (seconds * 60) && !Engine.quit; i++)
				Frame ();
			break;
		default: Console.WriteLine ("commands: click Type.Method, key Name, swipe left|right|up, hit Tag, wait Seconds"); break;
		}
	}

	static void Frame () { Engine.Frame (Physics); }

	/// <summary>A UI button: calls the public method of the active script of that type.</summary>
	static void Click (string button)
	{
		var parts = button.Split ('.');
		var script = Active ().SelectMany (o => o.components).FirstOrDefault (c => c.GetType ().Name == parts [0]);
		var method = parts.Length == 2 ? script?.GetType ().GetMethod (parts [1], Type.EmptyTypes) : null;
		if (method == null) {
			Console.WriteLine ("nothing to click: " + button);
			return;
		}
		try {
			method.Invoke (script, null);
		} catch (TargetInvocationException e) {
			Console.WriteLine ("error in " + button + ": " + e.InnerException);
		}
		Frame ();
	}

	static void Key (string name)
	{
		if (!Enum.TryParse (name, true, out KeyCode key)) {
			Console.WriteLine ("no such key: " + name);
			return;
		}
		Input.keysDown.Add (key);
		Frame ();
		Input.keysUp.Add (key);
		Frame ();
	}

	/// <summary>A touch that begins, moves 100 px that way and ends.</summary>
	static void Swipe (string way)
	{
		var start = new Vector2 (640, 360);
		var end = start + (way == "left" ? new Vector2 (-100, 0) : way == "right" ? new Vector2 (100, 0) : new Vector2 (0, 100));
		if (way != "left" && way != "right" && way != "up") {
			Console.WriteLine ("swipe left, right or up");
			return;
		}
		foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended }) {
			Input.touches = new[] { new Touch { phase = phase, position = phase == TouchPhase.Began ? start : end } };
			Frame ();
		}
	}

	/// <summary>The player touches the first active object with that tag: both get OnTriggerEnter.</summary>
	static void Hit (string tag)
	{
		var player = Tagged ("Player");
		var other = Tagged (tag);
		if (player == null || other == null) {
			Console.WriteLine ("nothing to hit: " + tag);
			return;
		}
		Engine.Send (other, "OnTriggerEnter", player.GetComponent<Collider> ());
		foreach (var part in Engine.Tree (player).ToList ())
			Engine.Send (part, "OnTriggerEnter", other.GetComponent<Collider> ());
		Frame ();
	}

	/// <summary>What the physics engine reports each step: the player stands on the ground and stays in the nearest lane.</summary>
	static void Physics ()
	{
		var player = Tagged ("Player");
		var ground = Tagged ("World");
		if (player == null || ground == null)
			return;
		foreach (var part in Engine.Tree (player).Where (p => p.GetComponent<GrounderScript> () != null))
			Engine.Send (part, "OnTriggerStay", ground.GetComponent<Collider> ());
		var lane = Active ().Where (o => o.tag == "Pos").OrderBy (o => Math.Abs (o.transform.position.x - player.transform.position.x)).First ();
		Engine.Send (player, "OnTriggerStay", lane.GetComponent<Collider> ());
	}

	static System.Collections.Generic.IEnumerable<GameObject> Active () { return Engine.Objects ().Where (o => o.activeInHierarchy); }

	static GameObject Tagged (string tag) { return Active ().FirstOrDefault (o => o.tag == tag); }

	public static void Print ()
	{
		var active = Active ().ToList ();
		Console.WriteLine ("panels: " + string.Join (", ", active.Where (o => Scenes.panels.Contains (o.name)).Select (o => o.name)));
		Console.WriteLine ("texts: " + string.Join (" | ", active.Select (o => o.GetComponent<Text> ()).Where (t => t != null).Select (t => t.gameObject.name + " \"" + t.text + "\"")));
	}
}
