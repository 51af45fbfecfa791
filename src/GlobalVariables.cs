/*
 * Holds the game's shared static state: world bounds, tuning values mostly behind read-only
 * properties, live object lists that components add to and remove from, and the score table. Being
 * static, every value lasts for the whole run, including across scene loads, unless code resets
 * it.
 */
using UnityEngine;

using System.Collections;


public class GlobalVariables {

	/// <summary>
	/// World rectangle, 50 by 32 units, used for clamping movement and for random spawn points.
	/// </summary>
	public static float xMin = -25f;
	public static float xMax = 25f;
	public static float yMin = -16f;
	public static float yMax = 16f;

	/// <summary>
	/// Five empty slots exposed through ScoreList.
	/// </summary>
	public static string[] scoreList = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
	public static string playerColor;
	public static Vector3 playerLastDirection;
	/// <summary>
	/// Written by CameraFollow at start and after each zoom step.
	/// </summary>
	public static Rect camRect;
	public static int myScore=0;

	private static int maxPlayerCount = 16;
	/// <summary>
	/// Per-name cap: LimitSplit allows splitting only while fewer same-named Enemy objects exist,
	/// and SawDivide spawns at most the remainder.
	/// </summary>
	private static int maxEnemyCount = 4;
	/// <summary>
	/// Bait created at start; each eaten bait is replaced one for one.
	/// </summary>
	private static int maxBaitCount = 500;
	public static int maxSawCount = 8;
	public static int maxBlackholeCount = 5;
	public static int maxBombCount = 15;
	/// <summary>
	/// Timed enemy spawning runs only while allPlayers holds fewer entries than this.
	/// </summary>
	public static int maxElemantCount = 25;

	public static bool isGameStarted = false;
	public static bool isFirstStart = false;
	public static bool isPlayGamesPlatformActive = false;
	public static bool isBannerLoaded = false;

	public static int playerCount = 0;

	/// <summary>
	/// Untyped lists of GameObjects, so readers cast; entry 0 of myPlayers is the one the camera
	/// follows and spawns keep away from.
	/// </summary>
	public static ArrayList myPlayers = new ArrayList ();
	public static ArrayList saws = new ArrayList ();
	public static ArrayList bombs = new ArrayList ();
	public static ArrayList blackholes = new ArrayList ();
	public static ArrayList jordans = new ArrayList ();
	public static ArrayList tobbies = new ArrayList ();
	/// <summary>
	/// Every EnemyBehaviour adds itself in Start and removes itself in OnDestroy; leaders is kept
	/// the same way for group leaders.
	/// </summary>
	public static ArrayList allPlayers = new ArrayList ();
	public static ArrayList leaders = new ArrayList ();
	/// <summary>
	/// Maps a group name to its score, rewritten by that group's leader.
	/// </summary>
	public static Hashtable allScores = new Hashtable ();

	private static float playerInitialSpeed = 8f;
	/// <summary>
	/// Also sets SawDivide pieces: each has half this radius, and their count is the area ratio to
	/// it.
	/// </summary>
	private static float playerInitialRadius = 0.05f;
	private static float playerDivScale = 0.5f;
	private static float playerSawDivScale = 0.8f;
	/// <summary>
	/// Public and mutable: after each split copy reads it, a random amount between -0.5 and 0.5 is
	/// added, so it drifts as a random walk from 20.
	/// </summary>
	public static float reuniteInterval = 20f;
	private static float splitTimeInterval = 3f;
	/// <summary>
	/// Rate multiplier for draining the post-split speed boost.
	/// </summary>
	private static float splitTimeCoeffient = 7.0f;
	private static float baitCreationInterval = 0.001f;
	private static float sawCreationInterval = 10f;
	private static float feedRadius = 0.015f;
	private static float feedStartSpeed = 3;
	private static float feedStopInterval = 2;
	private static float feedTimerFactor = 5;
	private static float feedPlayerAvoidInterval = 0.7f;
	private static float enemyEatThreshold = 0.005f;

	private static float tobbieInitialSpeed = 2;
	private static float tobbieInitialRadius = 0.5f;
	private static float tobbieSplitTimeInterval = 8f;
	private static float tobbieSplitTimeCoeffient = 10;

	private static float jordanInitialSpeed = 3;
	private static float jordanInitialRadius = 0.3f;
	private static float jordanSplitTimeInterval = 8f;
	private static float jordanSplitTimeCoeffient = 10;

	/// <summary>
	/// Written by CameraFollow; spawners use it as the minimum distance from the player.
	/// </summary>
	public static float camOrthSize=3;
	private static float cameraInitialSize = 3;

	public static int MaxEnemyCount{
		get{ return maxEnemyCount; }
	}

	public static float JordanSplitTimeCoeffient{
		get{ return jordanSplitTimeCoeffient; }
	}

	public static float JordanSplitTimeInterval {
		get{ return jordanSplitTimeInterval; }
	}

	public static float JordanInitialSpeed{
		get{ return jordanInitialSpeed; }
	}

	public static float TobbieSplitTimeCoeffient{
		get{ return tobbieSplitTimeCoeffient; }
	}

	public static float TobbieSplitTimeInterval {
		get{ return tobbieSplitTimeInterval; }
	}

	public static float JordanInitialRadius{
		get{ return jordanInitialRadius; }
	}

	public static float TobbieInitialRadius{
		get{ return tobbieInitialRadius; }
	}

	public static float TobbieInitialSpeed{
		get{ return tobbieInitialSpeed; }
	}

	public static int MaxBombCount{
		get{ return maxBombCount; }
	}

	public static int MaxBlackholeCount{
		get{ return maxBlackholeCount; }
	}

	public static int MaxPlayerCount{
		get{ return maxPlayerCount; }
	}

	public static float SplitTimeInterval {
		get{ return splitTimeInterval; }
	}

	public static float SplitTimeCoeffient {
		get{ return splitTimeCoeffient; }
	}

	public static string[] ScoreList{ 
		get{ return scoreList; }
	}

	public static float EnemyEatThreshold{
		get{ return enemyEatThreshold; }
	}

	public static int getMaxBaitCount(){
		return maxBaitCount;
	}

	public static int getMaxSawCount(){
		return maxSawCount;
	}

	public static int PlayerCount{
		get { return playerCount; }
	}

	public static float ReuniteInterval{
		get{ return reuniteInterval; }
	}

	public static float PlayerInitialSpeed{
		get{ return playerInitialSpeed; }
	}

	public static float CameraInitialSize {
		get { return cameraInitialSize; }
	}

	public static float PlayerInitialRadius{
		get{ return playerInitialRadius; }
	}

	public static float PlayerSawDivScale{
		get{ return playerSawDivScale; }
	}

	public static float getPlayerDivScale(){
		return playerDivScale;
	}

	public static float getFeedRadius(){
		return feedRadius;
	}

	public static float getBaitCreationInterval(){
		return baitCreationInterval;
	}

	public static float getSawCreationInterval(){
		return sawCreationInterval;
	}

	public static float FeedPlayerAvoidInterval{
		get{ return feedPlayerAvoidInterval; }
	}

	public static float FeedStartSpeed{
		get{ return feedStartSpeed; }
	}

	public static float FeedStopInterval{
		get{ return feedStopInterval; }
	}

	public static float FeedTimerFactor{
		get{ return feedTimerFactor; }
	}
}
