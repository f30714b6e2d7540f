// Stand-in for the Unity engine's (UnityEngine) saved game, application, web, log and games-service
// (Social) calls. PlayerPrefs keeps its values in a small file; an opened page, a quit, a sign-in, a
// score, an achievement and a leaderboard or achievements screen each print one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Whole numbers saved under names, one "name=value" line each in the file at path.</summary>
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, int> values;

		public static void Open (string file)
		{
			path = file;
			values = File.Exists (path)
				? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
				: new Dictionary<string, int> ();
		}

		public static int GetInt (string key) { return values.TryGetValue (key, out int value) ? value : 0; }

		public static void SetInt (string key, int value) { values [key] = value; Save (); }

		public static void DeleteAll () { values.Clear (); Save (); }

		static void Save () { File.WriteAllLines (path, values.Select (p => p.Key + "=" + p.Value)); }
	}

	public static class Application
	{
		public static void OpenURL (string url) { Console.WriteLine ("open: " + url); }

		public static void Quit () { Console.WriteLine ("quit"); Engine.quit = true; }
	}

	public static class WWW
	{
		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode (s); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine ("games service: signed in");
			callback (true);
		}
	}

	/// <summary>The games service: sign-in always succeeds; a report needs the player signed in.</summary>
	public static class Social
	{
		public static LocalUser localUser = new LocalUser ();

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Answer ("score " + score + " to " + board, callback);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Answer ("achievement " + achievementID + " " + progress + "%", callback);
		}

		static void Answer (string report, Action<bool> callback)
		{
			Console.WriteLine ("games service: " + report + (localUser.authenticated ? "" : " refused, not signed in"));
			callback (localUser.authenticated);
		}

		public static void ShowLeaderboardUI () { Show ("leaderboards"); }

		public static void ShowAchievementsUI () { Show ("achievements"); }

		internal static void Show (string screen)
		{
			Console.WriteLine ("games service: " + (localUser.authenticated ? "shows " + screen : "not signed in"));
		}
	}
}
