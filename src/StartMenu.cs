/*
 * Runs the menu screen. It switches between a start popup and a replay menu, and starts a round.
 * On each physics step it refreshes the score and a top-seven list from the shared GlobalVariables
 * state, and it widens the arena as the score grows. The best score seen is saved when the
 * component is disabled. An interstitial ad is shown when the component is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GoogleMobileAds.Api;

public class StartMenu : MonoBehaviour
{
	[SerializeField] public InputField playerNameTextFiled;
	public Transform startMenuPopup;
	public Transform leaderBoardPanel;
	public Transform myScorePanel;
	public Transform loadingScreen;
	public Transform gameOverScreen;
	public Transform replayMenu;
	public Transform buttonsPanel;
	public Button joinRandomRoomButton;
	public Button rateButton;
	
	public Text myScore;
	public Text replayMenuScore;
	public Text replayMenuRecord;
	
	public Text first;
	public Text second;
	public Text third;
	public Text forth;
	public Text fifth;
	public Text sixth;
	public Text seventh;
	
	/// <summary>
	/// PlayerPrefs keys: best score, a 0/1 flag set once rating is clicked, and the count of rounds
	/// started.
	/// </summary>
	private string highScoreKey = "HighScore";
	private string rateKey = "IsRated";
	private string playCountKey = "PlayCount";
	
	/// <summary>
	/// Running maximum of myScore this session, compared in OnDisable against the highScore loaded
	/// at Start.
	/// </summary>
	private int tmpHighScore;
	private int highScore;
	
	private InterstitialAd interstitial;
	
	private string adUnitId = "YOUR_AD_UNIT_ID";
	
	/// <summary>
	/// Static so the name survives scene reloads.
	/// </summary>
	public static string playerName = string.Empty;
	
	void Start()
	{
		CreateInterstitial();
		// Makes PlayGamesPlatform the active Social platform, which SignIn relies on when it casts
		// Social.Active.
		PlayGamesPlatform.Activate();
		highScore = PlayerPrefs.GetInt(highScoreKey, 0);
		tmpHighScore = highScore;
				
		InputField.SubmitEvent se = new InputField.SubmitEvent();
		se.AddListener(SetPlayerName);
		playerNameTextFiled.onEndEdit = se;
		
		// Runs before InitializeGlobalVariables resets myScore, so the replay menu still shows the
		// finished round's score.
		DisplayStartMenu();
		
		LoadInterstitial();
		
		leaderBoardPanel.gameObject.SetActive(false);
		myScorePanel.gameObject.SetActive(false);
		loadingScreen.gameObject.SetActive(false);
		gameOverScreen.gameObject.SetActive(false);
		
		InitializeGlobalVariables();
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (startMenuPopup.gameObject.activeSelf)
			{
				CustomApplicationQuit();
			}
			else if (replayMenu.gameObject.activeSelf)
			{
				returnMainMenu();
			}
			else
			{
				Application.LoadLevel("Main");
			}
		}
	}
	
	void FixedUpdate()
	{
		// Started on every physics step; each coroutine waits one frame before writing its text.
		StartCoroutine("ShowScoreBoard");
		StartCoroutine("ShowLeaderBoard");
		
		if (GlobalVariables.myScore > tmpHighScore)
		{
			tmpHighScore = GlobalVariables.myScore;
		}
		SetBGSize();
	}
	
	private static void SetBGSize ()
	{
		// The scale comes from the first threshold the score strictly exceeds; at 500 or below it
		// stays 1.0.
		float myScore = GlobalVariables.myScore;
		float bgTimes = 1.0f;
		if (myScore > 100000) {
			bgTimes = 8.4f;
		} else if (myScore > 50000) {
			bgTimes = 7.4f;
		} else if (myScore > 40000) {
			bgTimes = 6.4f;
		} else if (myScore > 30000) {
			bgTimes = 5.4f;
		} else if (myScore > 20000) {
			bgTimes = 4.4f;
		} else if (myScore > 15000) {
			bgTimes = 3.8f;
		} else if (myScore > 10000) {
			bgTimes = 3.2f;
		} else if (myScore > 8000) {
			bgTimes = 2.8f;
		} else if (myScore > 6000) {
			bgTimes = 2.4f;
		} else if (myScore > 5000) {
			bgTimes = 2.2f;
		} else if (myScore > 4000) {
			bgTimes = 2.0f;
		} else if (myScore > 3000) {
			bgTimes = 1.8f;
		} else if (myScore > 2000) {
			bgTimes = 1.6f;
		} else if (myScore > 1000) {
			bgTimes = 1.4f;
		} else if (myScore > 500) {
			bgTimes = 1.2f;
		}
				
		// Bounds only grow: a score of 12000 gives bgTimes 3.2, x within ±80 and y within ±51.2,
		// and a later lower score leaves them unchanged.
		if (GlobalVariables.xMax < 25 * bgTimes ) {
			GlobalVariables.xMin = -25 * bgTimes;
			GlobalVariables.xMax = 25 * bgTimes;
			GlobalVariables.yMin = -16 * bgTimes;
			GlobalVariables.yMax = 16 * bgTimes;
		}
		
		// Caps are recomputed on every call and can fall; at 3.2 they are 48 bombs, 25 saws and 80
		// elements.
		GlobalVariables.maxBombCount = Mathf.FloorToInt(15 * bgTimes);
		GlobalVariables.maxSawCount = Mathf.FloorToInt(8 * bgTimes);
		GlobalVariables.maxElemantCount = Mathf.FloorToInt(25 * bgTimes);
	}
	
	IEnumerator ShowScoreBoard()
	{
		yield return null;
		myScore.text = " Score: " + GlobalVariables.myScore;
	}
	
	IEnumerator ShowLeaderBoard()
	{
		yield return null;
		
		if (GlobalVariables.allScores.Count > 0)
		{
			// Hashtable Keys and Values enumerate in matching order, so the two copies stay
			// paired.
			string[] keys = new string [GlobalVariables.allScores.Count];
			GlobalVariables.allScores.Keys.CopyTo(keys, 0);
			
			int[] values = new int [GlobalVariables.allScores.Count];
			GlobalVariables.allScores.Values.CopyTo(values, 0);
			
			// Sorts values ascending and carries each key along; reversing both puts the highest
			// first, and ties have no fixed order.
			System.Array.Sort(values, keys);
			
			System.Array.Reverse(values);
			System.Array.Reverse(keys);
			
			var keysCopy = keys;
			var valuesCopy = values;
			// Pads to eight slots so indexes 0 to 6 exist; with three scores, ranks 4 to 7 show
			// "4.   0" because the missing names are null.
			if (keys.Length < 7) {
				keysCopy = new string[8];
				valuesCopy = new int[8];
				
				for(int i = 0; i < keys.Length; i++)
				{
					keysCopy[i] = keys[i];
					valuesCopy[i] = values[i];
				}
			}
			
			first.text = "1. " + keysCopy[0] + "  " + valuesCopy[0];
			second.text = "2. " + keysCopy[1] + "  " + valuesCopy[1];
			third.text = "3. " + keysCopy[2] + "  " + valuesCopy[2];
			forth.text = "4. " + keysCopy[3] + "  " + valuesCopy[3];
			fifth.text = "5. " + keysCopy[4] + "  " + valuesCopy[4];
			sixth.text = "6. " + keysCopy[5] + "  " + valuesCopy[5];
			seventh.text = "7. " + keysCopy[6] + "  " + valuesCopy[6];
		}
	}
	
	public void SetPlayerName(string playertext)
	{
		if (!playertext.Equals(string.Empty))
		{
			playerName = playertext;
		}
	}
	
	void DisableStartMenu()
	{
		startMenuPopup.gameObject.SetActive(false);
		replayMenu.gameObject.SetActive(false);
	}
	
	public void returnMainMenu()
	{
		// Clearing the flag makes DisplayStartMenu show the start popup.
		GlobalVariables.isFirstStart = false;
		playerNameTextFiled.text = playerName;
		DisplayStartMenu();
	}
	
	void DisplayStartMenu ()
	{
		buttonsPanel.gameObject.SetActive(false);
		// Showing the start popup sets this flag, so the next display, for example after a scene
		// reload, shows the replay menu instead.
		if (GlobalVariables.isFirstStart) {
			replayMenu.gameObject.SetActive(true);
			startMenuPopup.gameObject.SetActive(false);
			
			replayMenuScore.text = "SCORE : " + GlobalVariables.myScore.ToString();
			replayMenuRecord.text = "RECORD : " + PlayerPrefs.GetInt(highScoreKey, 0);
			
			if (Social.localUser.authenticated)
			{
				Social.ReportScore(GlobalVariables.myScore, "YOUR_LEADERBOARD_ID", (bool success) => {
				});
			}
			
		} else {
			startMenuPopup.gameObject.SetActive(true);
			replayMenu.gameObject.SetActive(false);
			GlobalVariables.isFirstStart = true;
			
			rateButton.gameObject.SetActive(false);
			
			// The rate button appears only before rating and once at least three rounds have been
			// started.
			if (PlayerPrefs.GetInt(rateKey, 0) == 0 && PlayerPrefs.GetInt(playCountKey, 0) > 2)
			{
				rateButton.gameObject.SetActive(true);
			}
		}
	}
	
	void OnDisable()
	{
		// Writes only when this session beat the loaded record; Save flushes PlayerPrefs to
		// storage.
		if (tmpHighScore > highScore) {
			PlayerPrefs.SetInt(highScoreKey, tmpHighScore);
			PlayerPrefs.Save();
		}
	}
	
	public void GameOver() {
		gameOverScreen.gameObject.SetActive(true);
	}
	
	public void ClickPlayButton() 
	{
		leaderBoardPanel.gameObject.SetActive(true);
		myScorePanel.gameObject.SetActive(true);
		loadingScreen.gameObject.SetActive(true);
		buttonsPanel.gameObject.SetActive(true);
		
		DisableStartMenu();
		
		GameObject player = Generate.CreateFirstPlayer();
		player.name = playerName;
		
		Generate g = this.gameObject.GetComponent<Generate>();
		g.enabled = true;
		
		
		// DisplayStartMenu reads this count to decide whether to offer rating.
		int playCount = PlayerPrefs.GetInt(playCountKey, 0);
		PlayerPrefs.SetInt(playCountKey, playCount + 1);
	}
	
	public void ClickRateButton() 
	{
		Application.OpenURL("market://details?id=com.gallelio.bacteria");
		Debug.Log("Rate button clicked");
		PlayerPrefs.SetInt(rateKey, 1);
	}
	
	public void ClickBackButton() 
	{
		Debug.Log("Back button");
		if (startMenuPopup.gameObject.activeSelf)
		{
			CustomApplicationQuit();
		}
		else if (replayMenu.gameObject.activeSelf)
		{
			returnMainMenu();
		}
		else
		{
			Application.LoadLevel("Main");
		}
	}
	
	void CustomApplicationQuit () 
	{
		// Android only: moves the current Unity activity's task to the background rather than
		// ending the process.
		using (AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call<bool>("moveTaskToBack", true);
		}
	}
	
	public void ShowGlobalLeaderborad()
	{
		SignIn();
	}
	
	public void SignIn()
	{
		// Both paths report a nonzero score and then open the leaderboard; when signed out, this
		// happens inside the Authenticate callback.
		if (Social.localUser.authenticated)
		{
			if (GlobalVariables.myScore != 0)
			{
				Social.ReportScore(GlobalVariables.myScore, "YOUR_LEADERBOARD_ID", (bool success) => {
				});
			}
			
			((PlayGamesPlatform) Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		}
		else
		{
			Social.localUser.Authenticate((bool success) => {
				if (GlobalVariables.myScore != 0)
				{
					Social.ReportScore(GlobalVariables.myScore, "YOUR_LEADERBOARD_ID", (bool success1) => {
					});
				}
			
				((PlayGamesPlatform) Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
			});
		}
	}
	
	private void CreateInterstitial()
	{
		interstitial = new InterstitialAd(adUnitId);
	}
	
	private void LoadInterstitial()
	{
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	
	private void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
	
	private void InitializeGlobalVariables()
	{
	  // New collections on each scene start discard the previous round's players, scores and
	  // bombs.
	  GlobalVariables.allPlayers = new ArrayList();
	  GlobalVariables.myPlayers = new ArrayList();
	  GlobalVariables.jordans = new ArrayList();
	  GlobalVariables.tobbies = new ArrayList();
	  GlobalVariables.leaders = new ArrayList();
	  GlobalVariables.allScores = new Hashtable();
	  GlobalVariables.bombs = new ArrayList();
	  
	  GlobalVariables.xMin = -25f;
	  GlobalVariables.xMax = 25f;
	  GlobalVariables.yMin = -16f;
	  GlobalVariables.yMax = 16f;
	  
	  GlobalVariables.maxSawCount = 8;
	  GlobalVariables.maxBombCount = 15;
		
	  GlobalVariables.myScore = 0;
	}
	
	void OnDestroy()
	{
		// Runs when the object is destroyed, for example when Application.LoadLevel replaces the
		// scene.
		ShowInterstitial();
	}
}
