// Stand-in for the host part that Unity's player does on a phone: it loads the scene "Main", turns
// typed lines into touches and keys, runs the frames and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	const string Usage = "Commands:\n  name TEXT      type TEXT into the name field and finish the edit (name alone: empty)\n"
		+ "  click LABEL    tap the button with that label\n  mouse X Y      put the finger at screen pixel X, Y\n"
		+ "  key NAME       press a key (Space, Escape) for one frame\n  wait SECONDS   let the game run that long\n"
		+ "  screen         print what the screen shows";

	public static void Main()
	{
		Boot();
		string line;
		while (!Engine.backgrounded && (line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
		Quit();
	}

	// Starts the app: the prefabs and the builder of "Main", then the scene's first frame.
	public static void Boot()
	{
		Engine.Reset();
		MainScene.RegisterPrefabs();
		Engine.RegisterScene("Main", MainScene.Build);
		Application.LoadLevel("Main");
		Run(1);
	}

	// Quits the app as the engine does: OnDisable and OnDestroy run, then the preferences are saved.
	public static void Quit()
	{
		Engine.Quit();
		PlayerPrefs.Save();
	}

	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		string arg = words.Length > 1 ? words[1].Trim() : "";
		float x, y;
		string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		KeyCode key;
		if (command == "name")
		{
			InputField field = Visible<InputField>().FirstOrDefault();
			if (field == null)
			{
				Console.WriteLine("No name field on the screen");
				return;
			}
			field.text = arg;
			field.onEndEdit.Invoke(arg);
			Run(1);
		}
		else if (command == "click" && arg != "")
		{
			Button button = Visible<Button>().FirstOrDefault(b => b.name == arg);
			if (button == null)
			{
				Console.WriteLine("No button " + arg + " on the screen");
				return;
			}
			button.onClick.Invoke();
			Run(1);
		}
		else if (command == "mouse" && xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			Input.mousePosition = new Vector3(x, y, 0);
		}
		else if (command == "key" && Enum.TryParse(arg, true, out key) && key != KeyCode.None)
		{
			Input.keysDown.Add(key);
			Run(1);
		}
		else if (command == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out x) && x >= 0)
		{
			// Seconds become frames at the fixed 0.02 s step, so "wait 1" runs 50 frames at once,
			// where Unity's player would run its frames in real time.
			Run((int)Math.Round(x / Time.deltaTime));
		}
		else if (command == "screen")
		{
			Console.Write(Screen());
		}
		else if (command != "")
		{
			Console.WriteLine(Usage);
		}
	}

	// Runs frames; keys are down for the first one. A scene loaded by the last frame gets one more,
	// in which its Start runs, before the screen can show it.
	static void Run(int frames)
	{
		bool loaded = false;
		for (int i = 0; i < frames && !Engine.backgrounded; i++)
		{
			loaded = Engine.Frame();
			Input.keysDown.Clear();
		}
		if (loaded && !Engine.backgrounded)
		{
			Engine.Frame();
		}
	}

	static T[] Visible<T>() where T : Behaviour
	{
		return GameObject.FindObjectsOfType<GameObject>().Select(g => g.GetComponent<T>()).Where(c => c != null && c.enabled).ToArray();
	}

	static GameObject[] Tagged(string tag)
	{
		return GameObject.FindObjectsOfType<GameObject>().Where(g => g.tag == tag).ToArray();
	}

	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendFormat(CultureInfo.InvariantCulture, "--- screen at {0:F2} s ---\n", Time.time);
		GameObject canvas = GameObject.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == "Canvas");
		if (canvas != null)
		{
			s.AppendLine("Panels: " + string.Join(", ", canvas.transform.children.Select(t => t.gameObject)
				.Where(g => g.activeSelf && g.GetComponent<Button>() == null).Select(g => g.name)));
		}
		foreach (Text t in Visible<Text>().Where(t => t.text != ""))
		{
			s.AppendLine("Text: " + t.text);
		}
		foreach (InputField f in Visible<InputField>())
		{
			s.AppendLine("Name field: \"" + f.text + "\"");
		}
		s.AppendLine("Player name: " + StartMenu.playerName);
		s.AppendLine("Buttons: " + string.Join(", ", Visible<Button>().Select(b => b.name)));
		GameObject[] cells = Tagged("Player");
		s.AppendLine("Own cells: " + cells.Length);
		foreach (GameObject c in cells)
		{
			s.AppendFormat(CultureInfo.InvariantCulture, "  {0} size {1:F3} at {2}\n", c.name, c.transform.localScale.x, c.transform.position);
		}
		GameObject[] enemies = Tagged("Enemy");
		s.AppendLine("Enemies: " + enemies.Length + (enemies.Length > 0 ? " (" + string.Join(", ", enemies.Select(e => e.name).Distinct()) + ")" : ""));
		s.AppendLine("Baits: " + Tagged("Bait").Length + ", saws: " + Tagged("Saw").Length + ", bombs: " + Tagged("Bomb").Length);
		Camera cam = Camera.main;
		if (cam != null)
		{
			s.AppendFormat(CultureInfo.InvariantCulture, "Camera: at {0}, size {1:F2}\n", cam.transform.position, cam.orthographicSize);
		}
		s.AppendFormat(CultureInfo.InvariantCulture, "Play area: x {0} to {1}, y {2} to {3}\n", GlobalVariables.xMin, GlobalVariables.xMax, GlobalVariables.yMin, GlobalVariables.yMax);
		return s.ToString();
	}
}
