using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test runs the start on an empty saved game of its own and reads what it prints.</summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.GetTempFileName ();
	readonly StringWriter output = new StringWriter ();

	protected GameTest () { Console.SetOut (output); }

	protected void Boot () { Program.Boot (prefs); }

	protected void Run (params string[] lines)
	{
		foreach (var line in lines)
			Program.Run (line);
	}

	/// <summary>A saved value, written before the start.</summary>
	protected void Save (string key, int value) { File.AppendAllText (prefs, key + "=" + value + "\n"); }

	/// <summary>What was printed since the last call.</summary>
	protected string Printed ()
	{
		var text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}

	protected static bool Shown (string name) { return GameObject.Find (name) != null; }

	protected static string TextOf (string name) { return GameObject.Find (name).GetComponent<Text> ().text; }

	protected static T Script<T> () where T : Component
	{
		return Engine.Objects ().Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).First (s => s != null);
	}

	/// <summary>From the menu's main screen into stage 3 with the saved creature.</summary>
	protected void ToRiver () { Run ("click MainMenu.WorldRiver", "click MainMenu.butToStage", "wait 1"); }

	public void Dispose ()
	{
		File.Delete (prefs);
		Assert.DoesNotContain ("error in", output.ToString ());
	}
}
