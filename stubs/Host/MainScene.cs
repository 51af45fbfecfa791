// Stand-in for the engine's scene and prefab files: builds the scene "Main" and the prefabs in
// code, with blank placeholder art (a colour only) and placeholder sizes.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the prefabs and the scene in code. RegisterPrefabs makes four coloured player cells with
/// movement, divide and collision scripts, an enemy, seven baits, a trigger saw and a bomb, and
/// hands each one to the engine. Build creates the camera, a Scripts object holding the start menu,
/// a disabled Generate and the divide manager, and canvas panels whose texts and buttons are wired
/// to the menu's fields and click methods.
/// </summary>
public static class MainScene
{
	public static void RegisterPrefabs()
	{
		foreach (string c in new[] { "Yellow", "Orange", "Red", "Green" })
		{
			GameObject player = Cell("Player" + c, "Player", 0.5f, Tint(c));
			player.AddComponent<PlayerMovement>();
			player.AddComponent<PlayerDivide>();
			player.AddComponent<PlayerCollision>();
			Engine.RegisterPrefab(player);
		}
		GameObject enemy = Cell("Enemy", "Enemy", 0.5f, Color.red);
		enemy.AddComponent<EnemyBehaviour>();
		Engine.RegisterPrefab(enemy);
		foreach (string c in new[] { "Yellow", "Cyan", "Green", "Orange", "Pink", "Blue", "Red" })
		{
			Engine.RegisterPrefab(Body("Bait" + c, "Bait", 0.2f, Tint(c)));
		}
		GameObject saw = Body("saw", "Saw", 1, Color.gray);
		saw.GetComponent<CircleCollider2D>().isTrigger = true;
		saw.AddComponent<SawScript>();
		Engine.RegisterPrefab(saw);
		Engine.RegisterPrefab(Body("Bomb", "Bomb", 1, Color.magenta));
	}

	static Color Tint(string name)
	{
		switch (name)
		{
			case "Yellow": return Color.yellow;
			case "Orange": return new Color(1, 0.5f, 0);
			case "Red": return Color.red;
			case "Green": return Color.green;
			case "Cyan": return Color.cyan;
			case "Pink": return new Color(1, 0.6f, 0.8f);
			default: return Color.blue;
		}
	}

	static GameObject Body(string name, string tag, float scale, Color color)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.localScale = new Vector3(scale, scale, 1);
		go.AddComponent<SpriteRenderer>().color = color;
		go.AddComponent<CircleCollider2D>();
		return go;
	}

	// A cell carries its name on a child TextMesh.
	static GameObject Cell(string name, string tag, float scale, Color color)
	{
		GameObject go = Body(name, tag, scale, color);
		GameObject label = new GameObject("Name");
		label.transform.parent = go.transform;
		label.AddComponent<TextMesh>();
		return go;
	}

	public static void Build()
	{
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>().orthographicSize = 3;
		cam.AddComponent<CameraFollow>();

		GameObject scripts = new GameObject("Scripts") { tag = "Scripts" };
		StartMenu menu = scripts.AddComponent<StartMenu>();
		scripts.AddComponent<Generate>().enabled = false;
		DivideManager divide = scripts.AddComponent<DivideManager>();

		Transform canvas = new GameObject("Canvas").transform;
		menu.startMenuPopup = Panel(canvas, "StartMenuPopup");
		menu.playerNameTextFiled = Add<InputField>(menu.startMenuPopup, "NameField");
		menu.joinRandomRoomButton = AddButton(menu.startMenuPopup, "Play", menu.ClickPlayButton);
		menu.rateButton = AddButton(menu.startMenuPopup, "Rate", menu.ClickRateButton);
		AddButton(menu.startMenuPopup, "Leaderboard", menu.ShowGlobalLeaderborad);

		menu.replayMenu = Panel(canvas, "ReplayMenu");
		menu.replayMenuScore = Add<Text>(menu.replayMenu, "Score");
		menu.replayMenuRecord = Add<Text>(menu.replayMenu, "Record");
		AddButton(menu.replayMenu, "Play", menu.ClickPlayButton);
		AddButton(menu.replayMenu, "Home", menu.returnMainMenu);
		AddButton(menu.replayMenu, "Leaderboard", menu.ShowGlobalLeaderborad);

		menu.leaderBoardPanel = Panel(canvas, "LeaderBoardPanel");
		menu.first = Add<Text>(menu.leaderBoardPanel, "1");
		menu.second = Add<Text>(menu.leaderBoardPanel, "2");
		menu.third = Add<Text>(menu.leaderBoardPanel, "3");
		menu.forth = Add<Text>(menu.leaderBoardPanel, "4");
		menu.fifth = Add<Text>(menu.leaderBoardPanel, "5");
		menu.sixth = Add<Text>(menu.leaderBoardPanel, "6");
		menu.seventh = Add<Text>(menu.leaderBoardPanel, "7");

		menu.myScorePanel = Panel(canvas, "MyScorePanel");
		menu.myScore = Add<Text>(menu.myScorePanel, "MyScore");
		menu.loadingScreen = Panel(canvas, "LoadingScreen");
		menu.gameOverScreen = Panel(canvas, "GameOverScreen");
		menu.buttonsPanel = Panel(canvas, "ButtonsPanel");
		AddButton(menu.buttonsPanel, "Divide", divide.divAllPlayers);
		AddButton(canvas, "Back", menu.ClickBackButton);
	}

	static Transform Panel(Transform canvas, string name)
	{
		GameObject panel = new GameObject(name);
		panel.transform.parent = canvas;
		return panel.transform;
	}

	static T Add<T>(Transform parent, string name) where T : Component, new()
	{
		return Panel(parent, name).gameObject.AddComponent<T>();
	}

	static Button AddButton(Transform parent, string label, Action onClick)
	{
		Button button = Add<Button>(parent, label);
		button.onClick.AddListener(onClick);
		return button;
	}
}
