/*
 * Tests how a round ends and what the menu buttons do after it: death by an enemy, the delayed
 * replay menu, the record kept in the preferences file, going back, the rate offer and the
 * leaderboard. Each test boots the program through TestGame on fresh statics and drives it with
 * typed commands such as click, name, key and wait. It then checks which panels show, the menu
 * texts, the preferences file and the console output that Start captures.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class EndTests
{
	[Fact]
	public void EatenLastCellShowsGameOverThenTheReplayMenuAnAdAndTheReportedScore()
	{
		StringWriter output = TestGame.Start();
		// Leaderboard is clicked first so the player is already signed in when the round ends and
		// the score can be reported.
		TestGame.Type("click Leaderboard", "name Ann", "click Play", "wait 0.1");
		GameObject cell = TestGame.Tagged("Player")[0];
		// Holding at the cell's own point keeps it in place, so the enemy spawned there overlaps
		// it; 1.2 times the width is 1.44 times the area.
		TestGame.Hold(cell.transform.position);
		GameObject rex = TestGame.Spawn("Enemy", cell.transform.position.x, cell.transform.position.y, cell.transform.localScale.x * 1.2f);
		rex.name = "Rex";
		TestGame.Type("wait 0.04");
		Assert.Empty(TestGame.Tagged("Player"));
		Assert.True(TestGame.Menu.gameOverScreen.gameObject.activeSelf);
		int score = GlobalVariables.myScore;
		// Neither the ad nor the replay menu comes at once; both are expected only after the
		// two-second wait below.
		Assert.DoesNotContain("interstitial YOUR_AD_UNIT_ID shown", output.ToString());

		TestGame.Type("wait 2");
		StartMenu menu = TestGame.Menu;
		Assert.True(menu.replayMenu.gameObject.activeSelf);
		Assert.False(menu.gameOverScreen.gameObject.activeSelf);
		Assert.Empty(TestGame.Tagged("Enemy"));
		Assert.Equal("SCORE : " + score, menu.replayMenuScore.text);
		Assert.Equal("RECORD : " + score, menu.replayMenuRecord.text);
		Assert.Contains("interstitial YOUR_AD_UNIT_ID shown", output.ToString());
		Assert.Contains("score " + score + " reported to YOUR_LEADERBOARD_ID", output.ToString());
	}

	[Fact]
	public void TheRecordSurvivesARestartAndALowerScoreLeavesIt()
	{
		// Both rounds share one preferences file, so the record saved by the first survives the
		// restart.
		string prefs = Path.GetTempFileName();
		TestGame.Round(prefs).transform.localScale = new Vector3(1, 1, 1);
		TestGame.Type("wait 0.1", "key Escape");
		Assert.Equal("RECORD : 100", TestGame.Menu.replayMenuRecord.text);
		Host.Quit();

		// Width 0.6 gives area 0.36, shown as 36, which is below the record of 100 set at width 1.
		TestGame.Round(prefs).transform.localScale = new Vector3(0.6f, 0.6f, 1);
		TestGame.Type("wait 0.1", "key Escape");
		Assert.Equal("SCORE : 36", TestGame.Menu.replayMenuScore.text);
		Assert.Equal("RECORD : 100", TestGame.Menu.replayMenuRecord.text);
		Host.Quit();
		Assert.Contains("HighScore=100", File.ReadAllText(prefs));
	}

	[Fact]
	public void BackLeavesARoundThenReturnsToThePopupWithTheNameThenSendsTheAppAway()
	{
		StringWriter output = TestGame.Start();
		TestGame.Type("name Ann", "click Play", "wait 0.1", "click Back");
		Assert.True(TestGame.Menu.replayMenu.gameObject.activeSelf);
		TestGame.Type("key Escape");
		StartMenu menu = TestGame.Menu;
		Assert.True(menu.startMenuPopup.gameObject.activeSelf);
		Assert.False(menu.replayMenu.gameObject.activeSelf);
		Assert.Equal("Ann", menu.playerNameTextFiled.text);
		Assert.False(Engine.backgrounded);
		TestGame.Type("click Back");
		Assert.True(Engine.backgrounded);
		Assert.Contains("App moved to the background", output.ToString());
	}

	[Fact]
	public void RateOpensTheStorePageAndIsNotOfferedAgain()
	{
		string prefs = Path.GetTempFileName();
		// PlayCount=3 is written before boot so the rate button is offered at once; after rating,
		// a round and Home, it stays hidden.
		File.WriteAllText(prefs, "PlayCount=3\n");
		StringWriter output = TestGame.Start(prefs);
		Assert.True(TestGame.Menu.rateButton.gameObject.activeSelf);
		TestGame.Type("click Rate", "click Play", "key Escape", "click Home");
		Assert.Contains("Open URL: market://details?id=com.gallelio.bacteria", output.ToString());
		Assert.True(TestGame.Menu.startMenuPopup.gameObject.activeSelf);
		Assert.False(TestGame.Menu.rateButton.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("PlayCount=2", false)]
	[InlineData("PlayCount=3", true)]
	[InlineData("PlayCount=9\nIsRated=1", false)]
	public void RateIsOfferedOnlyUnratedAfterMoreThanTwoRounds(string prefs, bool offered)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, prefs);
		TestGame.Start(path);
		Assert.Equal(offered, TestGame.Menu.rateButton.gameObject.activeSelf);
	}

	[Fact]
	public void LeaderboardSignsInReportsOnlyANonZeroScoreAndShowsTheBoard()
	{
		StringWriter output = TestGame.Start();
		TestGame.Type("click Leaderboard");
		Assert.True(Social.localUser.authenticated);
		Assert.DoesNotContain("reported", output.ToString());
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: no scores", output.ToString());

		TestGame.Type("click Play", "wait 0.1");
		// Field objects are moved away so the width set next stays 1 and the score is exactly 100;
		// no name was typed, so the row reads Player.
		TestGame.ClearField();
		TestGame.Tagged("Player")[0].transform.localScale = new Vector3(1, 1, 1);
		TestGame.Type("wait 0.1", "key Escape", "click Leaderboard");
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 1. Player  100", output.ToString());
	}
}
