/*
 * Tests the start screen: the popup shows alone with the rate button and the other panels hidden,
 * Play Games is the social platform, an ad is loaded, and ending the name edit empty keeps the
 * name typed before.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsThePopupAloneActivatesPlayGamesAndLoadsAnAd()
	{
		string output = TestGame.Start().ToString();
		StartMenu menu = TestGame.Menu;
		Assert.True(menu.startMenuPopup.gameObject.activeSelf);
		Assert.True(menu.playerNameTextFiled.gameObject.activeInHierarchy);
		Assert.False(menu.rateButton.gameObject.activeSelf);
		foreach (Transform panel in new[] { menu.replayMenu, menu.leaderBoardPanel, menu.myScorePanel, menu.loadingScreen, menu.gameOverScreen, menu.buttonsPanel })
		{
			Assert.False(panel.gameObject.activeSelf, panel.name);
		}
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		Assert.Contains("Ad: interstitial YOUR_AD_UNIT_ID loaded", output);
	}

	[Fact]
	public void FinishedEditSetsTheNameAndAnEmptyOneKeepsIt()
	{
		TestGame.Start();
		TestGame.Type("name Ann", "name");
		Assert.Equal("Ann", StartMenu.playerName);
	}
}
