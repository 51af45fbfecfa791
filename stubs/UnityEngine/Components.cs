// Stand-in for the Unity engine's camera, 2D colliders, renderers, saved preferences and the
// Android activity that the game talks to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// An orthographic camera on an 800 x 480 screen whose origin is bottom-left.
	public class Camera : Behaviour
	{
		const float screenWidth = 800, screenHeight = 480;
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;

		public static Camera main
		{
			// Unlike Unity, this checks only that the tagged object is live and not that its
			// Camera component is enabled.
			get { return Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public float aspect
		{
			get { return screenWidth * rect.width / (screenHeight * rect.height); }
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3((position.x / screenWidth - rect.x) / rect.width, (position.y / screenHeight - rect.y) / rect.height, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 v = ScreenToViewportPoint(position);
			return transform.position + new Vector3((2 * v.x - 1) * orthographicSize * aspect, (2 * v.y - 1) * orthographicSize, position.z);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		public virtual Bounds bounds
		{
			// Unity works out real bounds from the collider's shape, but this base form gives an
			// empty box at the object's position.
			get { return new Bounds(transform.position, new Vector3(0, 0, 0)); }
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		float worldRadius
		{
			// Only the x of the object's own local scale counts here; Unity's CircleCollider2D
			// takes the larger of the absolute x and y of the world scale and adds the collider's
			// offset.
			get { return radius * Math.Abs(transform.localScale.x); }
		}

		public override Bounds bounds
		{
			get { return new Bounds(transform.position, new Vector3(2, 2, 0) * worldRadius); }
		}

		internal bool Overlaps(CircleCollider2D other)
		{
			float dx = transform.position.x - other.transform.position.x, dy = transform.position.y - other.transform.position.y;
			float r = worldRadius + other.worldRadius;
			return dx * dx + dy * dy < r * r;
		}
	}

	public class Collision2D
	{
		public Collision2D(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	// Ints kept in memory and written to PLAYERPREFS_PATH, else playerprefs.txt, on Save and at quit.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are kept here, where Unity's PlayerPrefs also stores floats and strings.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		static string path
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; }
		}

		internal static void Load()
		{
			values.Clear();
			if (File.Exists(path))
			{
				foreach (string[] kv in File.ReadAllLines(path).Select(l => l.Split('=')).Where(kv => kv.Length == 2))
				{
					values[kv[0]] = int.Parse(kv[1]);
				}
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	// The Android bridge: only the UnityPlayer class's currentActivity and its moveTaskToBack.
	public class AndroidJavaObject : IDisposable
	{
		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName != "moveTaskToBack")
			{
				throw new NotSupportedException(methodName);
			}
			Console.WriteLine("App moved to the background");
			Engine.backgrounded = true;
			// Unity would return the Java method's own result; here it is always true.
			return (T)(object)true;
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
		{
			if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
			{
				throw new NotSupportedException(className + "." + fieldName);
			}
			return new T();
		}
	}
}
