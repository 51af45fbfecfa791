// Stand-in for Unity's player loop and the engine services around it: frames of a fixed step,
// messages by name, 2D circle contacts, destruction at the end of a frame, scene loads, prefabs,
// input, time and the console.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static string sceneToLoad;

		// Set when the app has been sent to the background: the host's run ends.
		public static bool backgrounded;

		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			contacts.Clear();
			prefabs.Clear();
			scenes.Clear();
			sceneToLoad = null;
			backgrounded = false;
			Time.frameCount = 0;
			Input.keysDown.Clear();
			PlayerPrefs.Load();
		}

		public static void RegisterPrefab(GameObject prefab)
		{
			foreach (GameObject g in prefab.Tree())
			{
				objects.Remove(g);
			}
			prefabs[prefab.name] = prefab;
		}

		internal static GameObject Prefab(string name)
		{
			GameObject prefab;
			prefabs.TryGetValue(name, out prefab);
			return prefab;
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		internal static IEnumerable<GameObject> Live()
		{
			return objects.Where(g => !g.destroyed && g.activeInHierarchy);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		// One frame: Start, FixedUpdate, contacts, Update, coroutines and invokes, then destruction and
		// any scene load. Returns whether a scene was loaded.
		public static bool Frame()
		{
			Time.frameCount++;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
			{
				Send(b, "FixedUpdate");
			}
			Contacts();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
			{
				Send(b, "Update");
			}
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.owner.gameObject.gone)
				{
					c.done = true;
				}
				else if (!c.done && Time.frameCount >= c.resumeFrame && c.owner.gameObject.activeInHierarchy)
				{
					c.Step();
				}
			}
			routines.RemoveAll(c => c.done);
			return EndOfFrame();
		}

		static bool EndOfFrame()
		{
			while (doomed.Count > 0)
			{
				GameObject[] list = doomed.ToArray();
				doomed.Clear();
				foreach (GameObject g in list)
				{
					Kill(g);
				}
			}
			if (sceneToLoad == null)
			{
				return false;
			}
			string scene = sceneToLoad;
			sceneToLoad = null;
			Quit();
			scenes[scene]();
			return true;
		}

		// Destroys every object left, newest first, with OnDisable and OnDestroy, as a scene unload or
		// the app's quit does.
		public static void Quit()
		{
			foreach (GameObject g in Enumerable.Reverse(objects.ToArray()))
			{
				Kill(g);
			}
			routines.Clear();
			contacts.Clear();
		}

		static void Kill(GameObject go)
		{
			foreach (GameObject g in go.Tree().Where(g => !g.gone).ToList())
			{
				bool active = g.activeInHierarchy;
				g.destroyed = g.gone = true;
				objects.Remove(g);
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
				{
					if (active && b.enabled)
					{
						Send(b, "OnDisable");
					}
					Send(b, "OnDestroy");
				}
			}
		}

		// Circles of radius 0.5 x scale that overlap send Enter on first contact and Stay after, to both
		// sides; a trigger sends OnTriggerEnter2D once. Pairs where neither side has a script are skipped.
		static void Contacts()
		{
			List<CircleCollider2D> colliders = Live().Select(g => g.GetComponent<CircleCollider2D>()).Where(c => c != null && c.enabled).ToList();
			bool[] scripted = colliders.Select(c => c.gameObject.components.Any(x => x is MonoBehaviour)).ToArray();
			HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					CircleCollider2D a = colliders[i], b = colliders[j];
					if (!(scripted[i] || scripted[j]) || a.gameObject.destroyed || b.gameObject.destroyed || !a.Overlaps(b))
					{
						continue;
					}
					var pair = (a.gameObject, b.gameObject);
					touching.Add(pair);
					bool stay = contacts.Contains(pair);
					if (a.isTrigger || b.isTrigger)
					{
						if (!stay)
						{
							SendAll(a.gameObject, "OnTriggerEnter2D", b);
							SendAll(b.gameObject, "OnTriggerEnter2D", a);
						}
					}
					else
					{
						string message = stay ? "OnCollisionStay2D" : "OnCollisionEnter2D";
						SendAll(a.gameObject, message, new Collision2D(b.gameObject));
						SendAll(b.gameObject, message, new Collision2D(a.gameObject));
					}
				}
			}
			contacts = touching;
		}

		static void SendAll(GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
			{
				if (!go.destroyed)
				{
					Send(b, message, arg);
				}
			}
		}

		internal static MethodInfo Method(Type type, string name, int argCount)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name, argCount), out m))
			{
				m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
				methods[(type, name, argCount)] = m;
			}
			return m;
		}

		// Calls the named message if the script has it; an exception is printed and the frame goes on.
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), message, args.Length);
			try
			{
				m?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Engine.Prefab(path);
		}
	}

	public static class Application
	{
		// The scene goes at the end of the frame and its registered builder makes it anew.
		public static void LoadLevel(string name)
		{
			Engine.sceneToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}
	}

	public static class Time
	{
		public static int frameCount;

		public static float deltaTime
		{
			get { return 0.02f; }
		}

		// One physics step: FixedUpdate runs once a frame here.
		public static float fixedDeltaTime
		{
			get { return deltaTime; }
		}

		public static float time
		{
			get { return frameCount * deltaTime; }
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Space = 32,
	}

	public static class Input
	{
		// Set by the host: the finger's screen pixel and the keys pressed in this frame.
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogException(Exception e)
		{
			Console.Error.WriteLine(e);
		}
	}
}
