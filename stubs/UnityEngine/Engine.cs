// Stand-in for the Unity engine (UnityEngine): its objects, components, scene loading and frame loop,
// with only the members that the game's scripts call. It is not the engine: it renders nothing and
// simulates no physics. The start in example/ builds the scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public Object (string name = "") { this.name = name; }

		public override string ToString () { return name; }

		internal Object Copy () { return (Object)MemberwiseClone (); }

		/// <summary>Clones the object with its children and components; references inside the clone point into the clone.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			var clone = Engine.Clone (original, null, map);
			foreach (var copy in map.Values.OfType<Component> ().ToList ())
				Engine.Remap (copy, map);
			clone.transform.position = position;
			if (clone.activeInHierarchy)
				Engine.Activate (clone, false);
			return clone;
		}

		/// <summary>Destroys the object at the end of the frame, or t seconds (scaled time) later.</summary>
		public static void Destroy (Object obj, float t = 0f)
		{
			Engine.doomed [(GameObject)obj] = Engine.time + t;
		}

		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept, asset;

		public GameObject (string name) : base (name)
		{
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.roots.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy =>
			!destroyed && activeSelf && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Engine.loading)
				Engine.Activate (this, false);
			if (was && !activeInHierarchy)
				Engine.StopRoutines ();
		}

		public T GetComponent<T> ()
		{
			foreach (var component in components)
				if (component is T found)
					return found;
			return default;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		/// <summary>An active object of the scene with that name, or null.</summary>
		public static GameObject Find (string name)
		{
			return Engine.Objects ().FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		/// <summary>Those of this object and all below it, inactive ones included.</summary>
		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			return Engine.Tree (gameObject).Select (o => o.GetComponent<T> ()).Where (c => c != null).ToArray ();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 up => Vector3.up;

		public void Rotate (float x, float y, float z) { eulerAngles = eulerAngles + new Vector3 (x, y, z); }

		/// <summary>Makes this a child of p, keeping its local position.</summary>
		public void SetParent (Transform p)
		{
			Engine.roots.Remove (gameObject);
			parent = p;
			p.children.Add (this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) { Engine.StartRoutine (this, routine, null); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.StartRoutine (this, Repeat (methodName, time, repeatRate), methodName);
		}

		IEnumerator Repeat (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds (time);
			while (true) {
				Engine.Call (this, methodName);
				yield return new WaitForSeconds (repeatRate);
			}
		}

		public void CancelInvoke (string methodName)
		{
			Engine.routines.RemoveAll (r => r.owner == this && r.name == methodName);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	/// <summary>The frame loop and the scene that the start drives.</summary>
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public string name; public double until; public int frame; }

		internal static readonly List<GameObject> roots = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly Dictionary<GameObject, double> doomed = new Dictionary<GameObject, double> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static bool loading;
		internal static double time;
		internal static int frame;
		internal static int sceneToLoad = -1;
		static Action<int> buildScene;

		/// <summary>Set by Application.Quit: the start's frame loop ends.</summary>
		public static bool quit;

		/// <summary>Builds the kept objects, then loads the first scene; a scene load later calls buildScene again.</summary>
		public static void Boot (Action buildKept, Action<int> sceneBuilder, int firstScene)
		{
			roots.Clear (); routines.Clear (); doomed.Clear ();
			quit = false; time = 0; frame = 0; sceneToLoad = -1; Time.timeScale = 1f;
			Input.Clear ();
			Social.localUser = new LocalUser ();
			Ads.AdNetwork.bannerShown = false;
			buildScene = sceneBuilder;
			Load (buildKept);
			sceneToLoad = firstScene;
			LoadScene ();
		}

		/// <summary>Objects built by build get their fields set before any of them wakes, as in a scene file.</summary>
		static void Load (Action build)
		{
			loading = true;
			build ();
			loading = false;
			foreach (var root in roots.Where (r => !r.kept).ToList ())
				if (root.activeInHierarchy)
					Activate (root, true);
		}

		static void LoadScene ()
		{
			int index = sceneToLoad;
			sceneToLoad = -1;
			foreach (var root in roots.Where (r => !r.kept).ToList ())
				DestroyNow (root);
			Load (() => buildScene (index));
			foreach (var kept in roots.Where (r => r.kept).ToList ())
				foreach (var b in Behaviours (kept))
					Call (b, "OnLevelWasLoaded", index);
		}

		/// <summary>A prefab: kept out of the scene, only cloned.</summary>
		public static GameObject Asset (GameObject go)
		{
			roots.Remove (go);
			go.asset = true;
			return go;
		}

		public static IEnumerable<GameObject> Objects () { return roots.ToList ().SelectMany (Tree); }

		public static IEnumerable<GameObject> Tree (GameObject go)
		{
			yield return go;
			foreach (var child in go.transform.children.ToList ())
				foreach (var o in Tree (child.gameObject))
					yield return o;
		}

		static List<MonoBehaviour> Behaviours (GameObject top)
		{
			return Tree (top).Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		/// <summary>One frame of 1/60 s: Start, FixedUpdate, the start's physics report, Update, coroutines, OnGUI for a layout and a repaint event, then destroys and a scene load.</summary>
		public static void Frame (Action physics)
		{
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			var all = roots.ToList ().SelectMany (Behaviours).ToList ();
			foreach (var b in all.Where (b => !b.started && b.gameObject.activeInHierarchy)) {
				b.started = true;
				Call (b, "Start");
			}
			if (Time.timeScale > 0) {
				foreach (var b in all)
					Call (b, "FixedUpdate");
				physics?.Invoke ();
			}
			foreach (var b in all)
				Call (b, "Update");
			foreach (var r in routines.ToList ())
				if (routines.Contains (r) && frame > r.frame && time + 1e-4 >= r.until)
					Step (r);
			foreach (var type in new[] { EventType.Layout, EventType.Repaint }) {
				Event.current.type = type;
				foreach (var b in all)
					Call (b, "OnGUI");
			}
			foreach (var d in doomed.Where (d => d.Value <= time + 1e-4).ToList ())
				DestroyNow (d.Key);
			if (sceneToLoad >= 0)
				LoadScene ();
			Input.Clear ();
		}

		internal static void SceneLoad (int index) { sceneToLoad = index; }

		/// <summary>Sends a message to the active scripts of one object, as the physics engine sends OnTriggerEnter.</summary>
		public static void Send (GameObject go, string message, params object[] args)
		{
			foreach (var b in go.components.OfType<MonoBehaviour> ().ToList ())
				Call (b, message, args);
		}

		internal static void Call (MonoBehaviour b, string message, params object[] args)
		{
			if (!b.gameObject.activeInHierarchy)
				return;
			var key = (b.GetType (), message);
			if (!methods.TryGetValue (key, out var method))
				methods [key] = method = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (b, args.Take (method.GetParameters ().Length).ToArray ());
			} catch (TargetInvocationException e) {
				Console.WriteLine ("error in " + b.GetType ().Name + "." + message + ": " + e.InnerException);
			}
		}

		/// <summary>Awake the first time an object is active, then OnEnable; firstOnly skips scripts already awake.</summary>
		internal static void Activate (GameObject go, bool firstOnly)
		{
			foreach (var o in Tree (go).ToList ())
				foreach (var b in o.components.OfType<MonoBehaviour> ().ToList ())
					if (o.activeInHierarchy && !(firstOnly && b.awoken))
						Wake (b);
		}

		internal static void Wake (MonoBehaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
			Call (b, "OnEnable");
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body, string name)
		{
			var r = new Routine { owner = owner, body = body, name = name };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine ("error in " + r.owner.GetType ().Name + " coroutine: " + e);
				more = false;
			}
			r.frame = frame;
			r.until = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
			if (!more)
				routines.Remove (r);
		}

		/// <summary>A coroutine stops when its object is deactivated or destroyed.</summary>
		internal static void StopRoutines ()
		{
			routines.RemoveAll (r => !r.owner.gameObject.activeInHierarchy);
		}

		static void DestroyNow (GameObject go)
		{
			doomed.Remove (go);
			foreach (var o in Tree (go))
				o.destroyed = true;
			if (go.transform.parent == null)
				roots.Remove (go);
			else
				go.transform.parent.children.Remove (go.transform);
			StopRoutines ();
		}

		internal static GameObject Clone (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject (original.name) { tag = original.tag };
			go.SetActive (original.activeSelf);
			map [original] = go;
			map [original.transform] = go.transform;
			if (parent != null)
				go.transform.SetParent (parent);
			go.transform.localPosition = original.transform.localPosition;
			go.transform.eulerAngles = original.transform.eulerAngles;
			foreach (var component in original.components.Where (c => !(c is Transform))) {
				var copy = (Component)component.Copy ();
				copy.gameObject = go;
				if (copy is MonoBehaviour b)
					b.awoken = b.started = false;
				go.components.Add (copy);
				map [component] = copy;
			}
			foreach (var child in original.transform.children)
				Clone (child.gameObject, go.transform, map);
			return go;
		}

		internal static void Remap (Component copy, Dictionary<Object, Object> map)
		{
			for (var type = copy.GetType (); type != typeof (Component); type = type.BaseType)
				foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var value = field.GetValue (copy);
					if (value is Object o && map.TryGetValue (o, out var mapped))
						field.SetValue (copy, mapped);
				}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadScene (int sceneBuildIndex) { Engine.SceneLoad (sceneBuildIndex); }
	}
}
