// Stand-in for the Unity engine (UnityEngine): the player loop that the host runs a frame at a time, the
// scenes it registers, and the engine's static services (time, input, screen, random, log, gizmos).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// The host's side of the engine: it registers scenes by level name, loads one and runs frames.
	/// </summary>
	public static class Engine {
		public static float frameLength = 1 / 30f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> toDestroy = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static string loadedLevel, pendingLevel;
		internal static double clock;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();

		internal class Invocation {
			public MonoBehaviour target;
			public string method;
			public float due, rate;
		}

		public static void Register (string level, Action build) {
			levels[level] = build;
		}

		/// <summary>
		/// Every object goes and the scene registered under the level name is built.
		/// </summary>
		public static void Load (string level) {
			foreach(GameObject o in objects.ToList())
				o.Remove();
			toDestroy.Clear();
			invokes.Clear();
			touching.Clear();
			pendingLevel = null;
			loadedLevel = level;
			levels[level]();
			Wake(Live<MonoBehaviour>());
		}

		static void Wake (List<MonoBehaviour> behaviours) {
			foreach(MonoBehaviour b in behaviours.Where(b => !b.awoken))
			{
				b.awoken = true;
				b.Call("Awake");
			}
		}

		static List<T> Live<T> () {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList();
		}

		public static void Frame () {
			Time.deltaTime = frameLength * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;

			// What the Starts create is woken and started too, before any Update.
			List<MonoBehaviour> fresh;
			while((fresh = Live<MonoBehaviour>().Where(b => !b.awoken || (b.enabled && !b.started)).ToList()).Count > 0)
			{
				Wake(fresh);
				foreach(MonoBehaviour b in fresh)
				{
					if(b.enabled && !b.started)
					{
						b.started = true;
						b.Call("Start");
					}
				}
			}
			List<MonoBehaviour> behaviours = Live<MonoBehaviour>();
			foreach(MonoBehaviour b in behaviours)
			{
				if(b.enabled && b.started && !b.destroyed && b.gameObject.activeInHierarchy)
					b.Call("Update");
			}

			foreach(Invocation i in invokes.ToList())
			{
				if(i.target.destroyed)
					invokes.Remove(i);
				else if(i.due <= Time.time)
				{
					if(i.rate > 0)
						i.due += i.rate;
					else
						invokes.Remove(i);
					i.target.Call(i.method);
				}
			}

			foreach(Rigidbody r in Live<Rigidbody>())
			{
				r.transform.position += r.velocity * Time.deltaTime;
				r.transform.rotation = Quaternion.Euler(r.angularVelocity * (float)(180 / Math.PI) * Time.deltaTime) * r.transform.rotation;
			}

			// A collider that moves (a Rigidbody's or a CharacterController) entering another, one of the
			// two a trigger, tells the behaviours of both sides.
			List<Collider> colliders = Live<Collider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < colliders.Count; i++)
			{
				for(int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if((a.isTrigger || b.isTrigger) && (a.Moves || b.Moves) && a.gameObject != b.gameObject && a.Overlaps(b))
					{
						now.Add((a, b));
						if(!touching.Contains((a, b)))
						{
							a.gameObject.Message("OnTriggerEnter", b);
							b.gameObject.Message("OnTriggerEnter", a);
						}
					}
				}
			}
			touching = now;

			foreach(GameObject o in toDestroy.ToList())
				o.Remove();
			toDestroy.Clear();
			if(pendingLevel != null)
				Load(pendingLevel);
		}
	}

	public static class Application {
		public static string loadedLevelName { get { return Engine.loadedLevel; } }

		/// <summary>
		/// The level is loaded at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.pendingLevel = name;
		}
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Stationary }

	public enum KeyCode { A, D, R, T, Y }

	/// <summary>
	/// The host sets, for each frame, the keys held and whether they went down in it, and the touches,
	/// which begin with the keys.
	/// </summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		static KeyCode[] held = new KeyCode[0], down = new KeyCode[0];

		public static void Set (KeyCode[] keys, bool pressed) {
			held = keys;
			down = pressed ? keys : new KeyCode[0];
			for(int i = 0; i < touches.Length; i++)
				touches[i].phase = pressed ? TouchPhase.Began : TouchPhase.Stationary;
		}

		public static bool GetKey (KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
	}

	public static class Screen {
		public static int width = 800;
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range (int min, int max) { return random.Next(min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static float value { get { return (float)random.NextDouble(); } }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Gizmos are drawn by the engine's editor, which has no stand-in: nothing is drawn.
	/// </summary>
	public static class Gizmos {
		public static Color color;
		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawLine (Vector3 from, Vector3 to) { }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum ForceMode { VelocityChange }
}
