// Stand-in for the Unity engine's (UnityEngine) maths, input and the components that the game's scripts
// use. Physics, rendering, animation and particles are not rebuilt: those calls show nothing. A played
// sound prints one line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01 (t); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Quaternion has no fields in this stub, so identity is an empty value rather than Unity's
		/// rotation (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity => new Quaternion ();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		/// <summary>
		/// This stub drops all four arguments, so a Rect holds no position or size, while Unity's
		/// Rect keeps them.
		/// </summary>
		public Rect (float x, float y, float width, float height) { }
	}

	public static class Mathf
	{
		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Clamp01 (float value) { return Math.Clamp (value, 0f, 1f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		/// <summary>From min up to max, max excluded.</summary>
		public static int Range (int min, int max) { return min + (int)Math.Floor (random.NextDouble () * (max - min)); }
	}

	public enum KeyCode { A, D, W, Escape }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Keys and touches of the current frame, set by the start.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		public static Touch[] touches = new Touch[0];
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains (key); }
		internal static void Clear () { keysDown.Clear (); keysUp.Clear (); touches = new Touch[0]; }
	}

	public enum ForceMode { Impulse }

	public enum LightShadows { None, Hard }

	public class HideInInspector : Attribute { }

	public class Sprite : Object { public Sprite (string name) : base (name) { } }

	public class Texture2D : Object { public Texture2D (string name) : base (name) { } }

	public class AudioClip : Object { public AudioClip (string name) : base (name) { } }

	public class Collider : Component { }

	public class BoxCollider : Collider { }

	public class CapsuleCollider : Collider { }

	public class Rigidbody : Component
	{
		public void AddForce (Vector3 force, ForceMode mode) { }
		public void AddForce (float x, float y, float z) { }
	}

	public class Animator : Component
	{
		public void SetTrigger (string name) { }
		public void SetInteger (string name, int value) { }
	}

	public class ParticleSystem : Component
	{
		public void Play () { }
	}

	public class Light : Component
	{
		public LightShadows shadows;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;

		public void Play () { Console.WriteLine ("music: " + clip + (mute ? " (muted)" : "")); }

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1f)
		{
			Console.WriteLine ("sound: " + clip);
		}
	}

	public enum EventType { Layout, Repaint }

	public class Event
	{
		public static readonly Event current = new Event ();
		public EventType type;
	}

	public static class GUI
	{
		public static Color color = new Color (1, 1, 1, 1);
		public static int depth;
		public static void DrawTexture (Rect position, Texture2D image) { }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed 1280 by 720 fields that code may overwrite, unlike Unity, where
		/// Screen.width and height are read-only and report the real window.
		/// </summary>
		public static int width = 1280, height = 720;
	}
}
