using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program as the host does, on fresh statics and a fresh preferences file, and gives
// it typed input.
static class TestGame
{
	static readonly Type[] withStatics = { typeof(GlobalVariables), typeof(StartMenu), typeof(PlayGamesPlatform) };
	static readonly FieldInfo[] fields = withStatics.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral).ToArray();
	static readonly object[] initial = fields.Select(f => f.GetValue(null)).ToArray();

	// The statics as a new run of the program has them: collections and objects anew and empty.
	static object Fresh(object value)
	{
		if (value == null || value is string || value.GetType().IsValueType)
		{
			return value;
		}
		return value is Array ? ((Array)value).Clone() : Activator.CreateInstance(value.GetType());
	}

	public static StringWriter Start(string prefsPath = null)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsPath ?? Path.GetTempFileName());
		for (int i = 0; i < fields.Length; i++)
		{
			fields[i].SetValue(null, Fresh(initial[i]));
		}
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Host.Boot();
		return output;
	}

	public static void Type(params string[] lines)
	{
		foreach (string line in lines)
		{
			Host.Execute(line);
		}
	}

	// A round started by Ann, before any enemy, with the baits, saws and bombs moved out of reach.
	public static GameObject Round(string prefsPath = null)
	{
		Start(prefsPath);
		Type("name Ann", "click Play", "wait 0.1");
		ClearField();
		return Tagged("Player")[0];
	}

	public static void ClearField()
	{
		foreach (GameObject g in Tagged("Bait").Concat(Tagged("Saw")).Concat(Tagged("Bomb")))
		{
			g.transform.position = new Vector3(1000, 1000, 0);
		}
	}

	// Puts the finger on the bottom-left button area, so that own cells head for the point given.
	public static void Hold(Vector3 heading)
	{
		Input.mousePosition = new Vector3(100, 100, 0);
		GlobalVariables.playerLastDirection = heading;
	}

	public static GameObject Spawn(string prefab, float x, float y, float scale)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab), new Vector3(x, y, 0), Quaternion.identity);
		go.transform.localScale = new Vector3(scale, scale, 1);
		return go;
	}

	public static void Place(GameObject go, float x, float y, float scale)
	{
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(scale, scale, 1);
		Hold(go.transform.position);
	}

	public static float Area(string tag)
	{
		return Tagged(tag).Sum(g => g.transform.localScale.x * g.transform.localScale.x);
	}

	public static StartMenu Menu
	{
		get { return GameObject.FindGameObjectWithTag("Scripts").GetComponent<StartMenu>(); }
	}

	public static GameObject[] Tagged(string tag)
	{
		return GameObject.FindObjectsOfType<GameObject>().Where(g => g.tag == tag).ToArray();
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Engine.Frame();
		}
	}
}
