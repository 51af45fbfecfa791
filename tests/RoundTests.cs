/*
 * Tests play inside a round: opening it, steering, eating, dividing, saws, enemies, the score
 * table, the play area and the camera. Most tests start from TestGame.Round, then put objects at
 * chosen points and widths and advance game time with wait commands. Sizes are compared as summed
 * areas, each the square of a width, so splits and merges can be checked to keep the total.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RoundTests
{
	[Fact]
	public void PlayOpensARoundWithTheNamedCellTheFieldEnemiesAndOneBanner()
	{
		StringWriter output = TestGame.Start();
		TestGame.Type("name Ann", "click Play", "wait 0.1");
		StartMenu menu = TestGame.Menu;
		Assert.False(menu.startMenuPopup.gameObject.activeSelf);
		Assert.False(menu.loadingScreen.gameObject.activeSelf);
		Assert.True(menu.myScorePanel.gameObject.activeSelf && menu.leaderBoardPanel.gameObject.activeSelf && menu.buttonsPanel.gameObject.activeSelf);
		GameObject cell = Assert.Single(TestGame.Tagged("Player"));
		Assert.Equal("Ann", cell.GetComponentInChildren<TextMesh>().text);
		// Right after opening there are 500 baits, 8 saws and 15 bombs, and no enemy until a
		// second has passed.
		Assert.Equal(500, TestGame.Tagged("Bait").Length);
		Assert.Equal(8, TestGame.Tagged("Saw").Length);
		Assert.Equal(15, TestGame.Tagged("Bomb").Length);
		Assert.Empty(TestGame.Tagged("Enemy"));
		TestGame.Type("wait 1");
		GameObject[] leaders = TestGame.Tagged("Enemy").Where(e => e.GetComponent<EnemyBehaviour>().IsLeader).ToArray();
		Assert.Equal(2, leaders.Length);
		// Two leaders appear within that second, named from Names.names and more than 5 units from
		// the cell.
		Assert.All(leaders, e => Assert.True(Names.names.Contains(e.name) && Vector3.Distance(e.transform.position, cell.transform.position) > 5));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayCount", 0));

		TestGame.Type("key Escape", "click Play", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("PlayCount", 0));
		Assert.Single(Regex.Matches(output.ToString(), "banner YOUR_ADMOB_BANNER_UNIT_ID shown at Top"));
	}

	[Fact]
	public void CellsFollowTheFingerStayInsideAndKeepTheirHeadingOnTheButtons()
	{
		GameObject cell = TestGame.Round();
		TestGame.Place(cell, 0, 0, 0.5f);
		// With the camera back over the origin, mouse 700 240 is expected to steer the cell right
		// along y = 0.
		Camera.main.transform.position = new Vector3(0, 0, -10);
		TestGame.Type("mouse 700 240", "wait 0.2");
		Assert.True(cell.transform.position.x > 0.5f && System.Math.Abs(cell.transform.position.y) < 0.2f);

		// Point 100 100 is the button area, where the cell keeps its last heading instead of
		// turning to the finger.
		TestGame.Type("mouse 100 100", "wait 0.2");
		Assert.True(cell.transform.position.x > 1.5f, "keeps heading right on the button area");

		TestGame.Place(cell, 40, -30, 0.5f);
		TestGame.Type("mouse 0 480", "wait 0.02");
		Assert.True(cell.transform.position.x <= GlobalVariables.xMax && cell.transform.position.y <= GlobalVariables.yMin + 0.5f, cell.transform.position.ToString());

		// Eating sets the speed by the new size: a bigger cell is slower.
		TestGame.Place(cell, 0, 0, 2f);
		TestGame.Spawn("BaitRed", 0, 0, 0.2f);
		TestGame.Type("wait 0.02");
		// Width 2 is put back after the meal, so only the speed set on eating remains: 0.1 s moves
		// the cell 0.15 to 0.3 units, that is 1.5 to 3 units a second.
		TestGame.Place(cell, 0, 0, 2f);
		TestGame.Hold(new Vector3(100, 0, 0));
		TestGame.Type("wait 0.1");
		Assert.InRange(cell.transform.position.x, 0.15f, 0.3f);
	}

	[Fact]
	public void CellsEatBaitsAndSmallerEnemiesAndMergeOnceTheirTimerRunsOut()
	{
		GameObject cell = TestGame.Round();
		TestGame.Place(cell, 0, 0, 0.5f);
		GameObject bait = TestGame.Spawn("BaitRed", 0.2f, 0, 0.2f);
		TestGame.Type("wait 0.02");
		Assert.DoesNotContain(bait, TestGame.Tagged("Bait"));
		// 500 baits plus the spawned one made 501; the count is still 501 after the meal, so the
		// eaten bait has been replaced.
		Assert.Equal(501, TestGame.Tagged("Bait").Length);
		// Width 0.5 is area 0.25; the expected width 2·√(0.25²+0.075²) ≈ 0.522 is area ≈ 0.2725, a
		// gain of 0.0225, which is the area of width 0.15.
		Assert.Equal(2 * Mathf.Sqrt(0.25f * 0.25f + 0.075f * 0.075f), cell.transform.localScale.x, 4);

		// An enemy is eaten only when the cell's area is over 1.1 times its own.
		float size = cell.transform.localScale.x;
		// Width size/√1.09 leaves the cell only 1.09 times the enemy's area; at 1.11 below it is
		// eaten, and the cell's area grows by size²/1.11.
		GameObject near = TestGame.Spawn("Enemy", 0, 0, size / Mathf.Sqrt(1.09f));
		TestGame.Type("wait 0.06");
		Assert.Contains(near, TestGame.Tagged("Enemy"));
		Assert.Equal(size, cell.transform.localScale.x);
		UnityEngine.Object.Destroy(near);
		GameObject small = TestGame.Spawn("Enemy", 0, 0, size / Mathf.Sqrt(1.11f));
		TestGame.Type("wait 0.06");
		Assert.Empty(TestGame.Tagged("Enemy"));
		Assert.Equal(size * size * (1 + 1 / 1.11f), cell.transform.localScale.x * cell.transform.localScale.x, 3);

		TestGame.Place(cell, 0, 0, 1f);
		TestGame.Type("key Space", "wait 0.1");
		Assert.Equal(2, TestGame.Tagged("Player").Length);
		// Zeroing the timers lets the two halves merge at once into one cell of area 1.
		foreach (GameObject c in TestGame.Tagged("Player"))
		{
			c.GetComponent<PlayerCollision>().timerReunite = 0;
		}
		TestGame.Type("wait 0.1");
		Assert.Single(TestGame.Tagged("Player"));
		Assert.Equal(1f, TestGame.Area("Player"), 2);
	}

	[Fact]
	public void SpaceAndDivideHalveEveryCellWithASpeedBurst()
	{
		GameObject cell = TestGame.Round();
		TestGame.Place(cell, 0, 0, 1f);
		TestGame.Type("key Space", "wait 0.04");
		GameObject[] cells = TestGame.Tagged("Player");
		Assert.Equal(2, cells.Length);
		// Each half of a width-1 cell has width √0.5, so the two areas still sum to 1.
		Assert.All(cells, c => Assert.Equal(Mathf.Sqrt(0.5f), c.transform.localScale.x, 2));
		TestGame.Hold(new Vector3(100, 0, 0));
		TestGame.Type("wait 0.1");
		Assert.True(cells.Max(c => c.transform.position.x) > 2 * cells.Min(c => c.transform.position.x));

		TestGame.Type("click Divide", "wait 0.04");
		Assert.Equal(4, TestGame.Tagged("Player").Length);
		Assert.Equal(1f, TestGame.Area("Player"), 2);
	}

	[Fact]
	public void NoDivideAtHalfOrAtSixteenCellsAndNoSawBurstThen()
	{
		GameObject cell = TestGame.Round();
		TestGame.Place(cell, 0, 0, 0.5f);
		TestGame.Type("key Space", "wait 0.04");
		Assert.Single(TestGame.Tagged("Player"));

		// Width 4 is area 16; five splits give 2, 4, 8 and 16 cells, and then 16 again at the cap,
		// where a saw neither bursts them nor is used up.
		TestGame.Place(cell, 0, 0, 4f);
		for (int i = 0; i < 5; i++)
		{
			TestGame.Type("key Space", "wait 0.04");
		}
		Assert.Equal(16, TestGame.Tagged("Player").Length);
		GameObject saw = TestGame.Tagged("Saw")[0];
		saw.transform.position = new Vector3(0, 0, 0);
		TestGame.Type("wait 0.06");
		Assert.Equal(16, TestGame.Tagged("Player").Length);
		Assert.Contains(saw, TestGame.Tagged("Saw"));
	}

	[Fact]
	public void ASawBurstsABigCellIntoNineOrUpToSixteenAndABigEnemyUpToFour()
	{
		GameObject cell = TestGame.Round();
		GameObject[] saws = TestGame.Tagged("Saw");
		// At width 0.8 a touching saw does nothing; at width 2, area 4, it turns the cell into
		// nine cells with the same total area and is used up.
		TestGame.Place(cell, 0, 0, 0.8f);
		saws[0].transform.position = new Vector3(0.5f, 0, 0);
		TestGame.Type("wait 0.06");
		Assert.Single(TestGame.Tagged("Player"));
		Assert.Equal(8, TestGame.Tagged("Saw").Length);

		cell.transform.localScale = new Vector3(2, 2, 1);
		saws[1].transform.position = new Vector3(0.5f, 0, 0);
		TestGame.Type("wait 0.06");
		Assert.Equal(9, TestGame.Tagged("Player").Length);
		Assert.DoesNotContain(saws[1], TestGame.Tagged("Saw"));
		Assert.Equal(4f, TestGame.Area("Player"), 2);

		// The six small cells make fifteen with the nine, so a burst can add only one more cell,
		// up to sixteen, and the total area stays the same.
		for (int i = 0; i < 6; i++)
		{
			Generate.CreatePlayer(GlobalVariables.playerColor, new Vector3(-20, 3 * i, 0), new Vector3(0.3f, 0.3f, 1));
		}
		TestGame.Type("wait 0.04");
		float area = TestGame.Area("Player");
		saws[3].transform.position = cell.transform.position;
		TestGame.Type("wait 0.06");
		Assert.Equal(16, TestGame.Tagged("Player").Length);
		Assert.Equal(area, TestGame.Area("Player"), 2);

		GameObject rex = TestGame.Spawn("Enemy", 20, 10, 1.5f);
		rex.name = "Rex";
		// The wait lets the new copy start, as a copy's Start comes with the next frame; then a
		// saw splits the width-1.5 enemy into four pieces named Rex.
		TestGame.Type("wait 0.06");
		saws[2].transform.position = rex.transform.position;
		TestGame.Type("wait 0.06");
		Assert.Equal(4, TestGame.Tagged("Enemy").Count(e => e.name == "Rex"));
		Assert.DoesNotContain(saws[2], TestGame.Tagged("Saw"));
	}

	[Fact]
	public void EnemiesStayInsideSplitToAttackKeepTheirScoreAndPassOnTheLead()
	{
		GameObject cell = TestGame.Round();
		TestGame.Place(cell, 0, 0, 0.5f);
		// A width-1 leader 2.5 units from the width-0.5 cell is expected to split in two within
		// 0.1 s, and after 0.4 s more its name has a score entry.
		GameObject rex = TestGame.Spawn("Enemy", 2.5f, 0, 1f);
		rex.name = "Rex";
		rex.GetComponent<EnemyBehaviour>().IsLeader = true;
		GameObject stray = TestGame.Spawn("Enemy", 40, 30, 0.5f);
		TestGame.Type("wait 0.1");
		Assert.True(stray.transform.position.x < GlobalVariables.xMax + 0.5f && stray.transform.position.y < GlobalVariables.yMax + 0.5f);
		Assert.Equal(2, TestGame.Tagged("Enemy").Count(e => e.name == "Rex"));
		TestGame.Type("wait 0.4");
		Assert.True(GlobalVariables.allScores.ContainsKey("Rex"));

		// Once the leader's destruction takes effect, the remaining Rex piece is expected to lead
		// and to be listed in GlobalVariables.leaders.
		UnityEngine.Object.Destroy(rex);
		TestGame.Type("wait 0.02");
		GameObject heir = Assert.Single(TestGame.Tagged("Enemy"), e => e.name == "Rex");
		Assert.True(heir.GetComponent<EnemyBehaviour>().IsLeader);
		Assert.Contains(heir, GlobalVariables.leaders.Cast<GameObject>());
	}

	[Fact]
	public void EnemiesFleeFromABiggerCellAndFromABomb()
	{
		GameObject cell = TestGame.Round();
		// Shy, width 0.5, sits 1 unit left of the width-1 cell, and wary sits 1.2 units left of a
		// bomb; both must move further left within 0.1 s.
		TestGame.Place(cell, -9, 0, 1f);
		TestGame.Tagged("Bomb")[0].transform.position = new Vector3(-9.8f, 10, 0);
		GameObject shy = TestGame.Spawn("Enemy", -10, 0, 0.5f);
		GameObject wary = TestGame.Spawn("Enemy", -11, 10, 1f);
		TestGame.Type("wait 0.1");
		Assert.True(shy.transform.position.x < -10.1f);
		Assert.True(wary.transform.position.x < -11.1f);
	}

	[Fact]
	public void TheScoreAndTableShowTheCellsArea()
	{
		GameObject cell = TestGame.Round();
		TestGame.Place(cell, 0, 0, 1f);
		TestGame.Type("wait 0.1");
		StartMenu menu = TestGame.Menu;
		Assert.Equal(" Score: 100", menu.myScore.text);
		Assert.Equal("1. Ann  100", menu.first.text);
		Assert.Equal("2.   0", menu.second.text);
	}

	[Fact]
	public void TheTableListsTheBestSevenFirstAndKeepsItsRowsWhenEmpty()
	{
		TestGame.Start();
		StartMenu menu = TestGame.Menu;
		// Scores run from 0 for A to 70 for H; the seven best are listed highest first and A is
		// left out, and after the clear the rows keep their old text.
		foreach (char n in "ABCDEFGH")
		{
			GlobalVariables.allScores[n.ToString()] = (n - 'A') * 10;
		}
		TestGame.Frames(2);
		Assert.Equal(new[] { "1. H  70", "2. G  60", "3. F  50", "4. E  40", "5. D  30", "6. C  20", "7. B  10" },
			new[] { menu.first, menu.second, menu.third, menu.forth, menu.fifth, menu.sixth, menu.seventh }.Select(t => t.text));
		GlobalVariables.allScores.Clear();
		TestGame.Frames(2);
		Assert.Equal("1. H  70", menu.first.text);
	}

	[Fact]
	public void ThePlayAreaGrowsWithTheScore()
	{
		GameObject cell = TestGame.Round();
		// Width 3.5 is area 12.25; the y bounds, 22.4, are 0.64 of the x bounds, just as -70.4 is
		// of 110 below.
		TestGame.Place(cell, 0, 0, 3.5f);
		TestGame.Type("wait 0.1");
		Assert.Equal(new float[] { -35, 35, -22.4f, 22.4f }, new[] { GlobalVariables.xMin, GlobalVariables.xMax, GlobalVariables.yMin, GlobalVariables.yMax });
		Assert.Equal(new[] { 21, 11, 35 }, new[] { GlobalVariables.maxBombCount, GlobalVariables.maxSawCount, GlobalVariables.maxElemantCount });
	}

	[Fact]
	public void SetBGSizeThresholdsAreStrictAndTheBoundsOnlyGrow()
	{
		TestGame.Start();
		// A score of 500 keeps xMax at 25 and 501 raises it to 30, so the thresholds are strict;
		// 100 after 7000 leaves xMax at 60 while the bomb count falls back to 15.
		foreach (var step in new[] { (500, 25f, 15), (501, 30f, 18), (7000, 60f, 36), (100, 60f, 15), (20001, 110f, 66) })
		{
			GlobalVariables.myScore = step.Item1;
			TestGame.Frames(1);
			Assert.Equal(step.Item2, GlobalVariables.xMax, 3);
			Assert.Equal(step.Item3, GlobalVariables.maxBombCount);
		}
		Assert.Equal(-70.4f, GlobalVariables.yMin, 3);
	}

	[Fact]
	public void TheCameraFollowsTheFirstCellAndZoomsOutAsItGrows()
	{
		GameObject cell = TestGame.Round();
		// After two seconds the camera, 10 units back, is expected within 0.5 of the width-2 cell,
		// with an orthographic size between 7.5 and 8.
		TestGame.Place(cell, 6, 4, 2f);
		TestGame.Type("wait 2");
		Camera cam = Camera.main;
		Assert.True(Vector3.Distance(cam.transform.position, new Vector3(6, 4, -10)) < 0.5f);
		Assert.InRange(cam.orthographicSize, 7.5f, 8f);
	}
}
