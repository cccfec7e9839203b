/*
 * Plays the swipe mini-game on a three-by-three grid. Put places pieces on chosen cells so
 * outcomes don't depend on random spawns, and moves come from "axis" commands or touch-and-release
 * swipes. The asserts check the score texts, the player's cell, that pausing freezes play, the
 * payout on game over, the reset on restart, and the grid bounds.
 */
using UnityEngine;
using Xunit;

// The swipe scene's grid: cells one unit apart around the player's start at the origin.
public class SwipeGameTests : MiniGameTest
{
	static Transform Player => GameObject.Find("DotPlayer").transform;

	// A piece put on a cell, where the random layout would make the test wait.
	static void Put(string name, float x, float y) => GameObject.Find(name).transform.position = new Vector3(x, y, 0f);

	[Fact]
	public void RoundScoresPausesEndsOnABlackDotAndRestarts()
	{
		Open("SwipeButton");
		Run("wait 1.1");
		int coins = Coins, happiness = Happiness;
		Put("BlueDot(Clone)", 1f, 0f);
		Run("axis 1 0", "wait 0.2");
		Assert.Equal("1", Txt("ScoreText"));
		Assert.Equal("1", Txt("HighscoreText"));
		Assert.Equal("+1", Txt("PlusOne(Clone)"));
		Assert.Contains("scoreup", Player.GetComponent<AudioSource>().played);
		Put("BlueDot(Clone)", 1f, 1f);
		// The drag from (100,100) to (120,300) is mostly upward, so it moves the player one cell
		// up, from (1,0) to (1,1).
		Run("touch 100 100", "release 120 300", "wait 0.2");
		Assert.Equal(new Vector3(1f, 1f, 0f), Player.position);
		Assert.Equal("2", Txt("ScoreText"));

		Run("click PauseButton");
		Vector3 dot = GameObject.Find("BlackDot(Clone)").transform.position;
		// While paused, neither the axis input nor time moves the player or the black dot.
		Run("axis -1 0", "wait 1");
		Assert.Equal(new Vector3(1f, 1f, 0f), Player.position);
		Assert.Equal(dot, GameObject.Find("BlackDot(Clone)").transform.position);
		Run("click PauseButton");

		Put("BlackDot(Clone)", 1f, 1.25f);
		Run("wait 0.1");
		// Ending on a score of 2 gives 2 coins and adds 2 to both Coins and Happiness.
		Assert.Equal("2", Txt("GameOverScoreText"));
		Assert.Equal("2", Txt("GameOverCoinsText"));
		Assert.Equal(2, PlayerPrefs.GetInt("SavedScore"));
		Assert.Equal(coins + 2, Coins);
		Assert.Equal(happiness + 2, Happiness);
		// After game over, input no longer moves the player.
		Run("axis -1 0", "wait 0.2");
		Assert.Equal(new Vector3(1f, 1f, 0f), Player.position);

		Run("click RestartButton");
		Assert.Equal("0", Txt("ScoreText"));
		// The high score of 2 outlasts the restart, while the score and position return to zero.
		Assert.Equal("2", Txt("HighscoreText"));
		Assert.Equal(Vector3.zero, Player.position);
	}

	[Fact]
	public void PlayerCannotLeaveTheThreeByThreeGrid()
	{
		Open("SwipeButton");
		// The first move right and the first move up reach the edge at 1, and the second in each
		// direction is blocked, leaving the player at (1,1).
		foreach (string move in new[] { "1 0", "1 0", "0 1", "0 1" }) Run("axis " + move, "wait 0.1");
		Assert.Equal(new Vector3(1f, 1f, 0f), Player.position);
		// From 1, two moves left reach -1 and the third is refused; the same happens going down.
		foreach (string move in new[] { "-1 0", "-1 0", "-1 0", "0 -1", "0 -1", "0 -1" }) Run("axis " + move, "wait 0.1");
		Assert.Equal(new Vector3(-1f, -1f, 0f), Player.position);

		// Blue dots keep to the columns when the rows lie further apart.
		Player.GetComponent<GameControllerSwipe>().verticalValue = 2f;
		// Twenty spawns give many samples, and every dot's x must stay in the columns -1 to 1.
		for (int n = 0; n < 20; n++) Player.gameObject.SendMessage("SpawnBlue");
		Assert.All(GameObject.FindGameObjectsWithTag("Point"), b => Assert.InRange(b.transform.position.x, -1f, 1f));
	}
}
