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
