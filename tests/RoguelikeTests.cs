/*
 * Plays the roguelike mini-game from the pet's menu. It checks food, walls, pickups, enemy
 * attacks, the end of a run and the move to the next day. OpenClearedBoard removes the random
 * inner walls and pickups and parks the enemy. Place adds one BoardManager prefab at a chosen
 * cell. Together they let each test build the board it needs. Each move is a click followed by a
 * short wait for the step to finish.
 */
using System.Linq;
using Completed;
using UnityEngine;
using Xunit;

// Day 2's board: 8x8 cells, the player at (0, 0), the exit at (7, 7), one enemy.
public class RoguelikeTests : MiniGameTest
{
	static Transform Me => GameObject.Find("Player").transform;

	/// <summary>
	/// Finds the first object tagged Enemy; the cleared day-2 board holds one.
	/// </summary>
	static Enemy TheEnemy => GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy>();

	// Opens day 2, lets the banner go, and clears the random layout: no inner walls, food or
	// soda, and the enemy in the far corner.
	void OpenClearedBoard()
	{
		Open("RoguelikeButton");
		Run("wait 2");
		Transform board = GameObject.Find("Board").transform;
		foreach (GameObject g in Enumerable.Range(0, board.childCount).Select(i => board.GetChild(i).gameObject).ToList())
			if (g.GetComponent<Wall>() != null || g.tag == "Food" || g.tag == "Soda") g.SetActive(false);
		TheEnemy.transform.position = new Vector3(0f, 7f, 0f);
	}

	static GameObject Place(System.Func<BoardManager, GameObject> prefab, int x, int y)
	{
		// The prefab is picked from the BoardManager's tile arrays and parented to Board, so it is
		// removed along with the board.
		GameObject g = Object.Instantiate(prefab(Get<BoardManager>("GameManager")), new Vector3(x, y, 0f), Quaternion.identity);
		g.transform.SetParent(GameObject.Find("Board").transform);
		return g;
	}

	[Fact]
	public void RunMovesGivesUpThroughThePanelAndGoesHome()
	{
		Open("RoguelikeButton");
		Assert.Equal("Day 2", Txt("LevelText"));
		Assert.False(Shown("Controller"));
		Run("wait 2");
		Assert.False(Shown("LevelImage"));
		Assert.Equal("Best: 2 days", Txt("ScoreText"));
		TheEnemy.transform.position = new Vector3(6f, 6f, 0f);
		// The first click hands the turn to the enemy, and a second click in that turn is ignored.
		// The player moves one cell, and food drops 100→99.
		Run("click Right");
		Assert.False(Get<RogueLikeGameManager>("GameManager").playersTurn);
		Run("click Right", "wait 0.3");
		Assert.Equal(new Vector3(1f, 0f, 0f), Me.position);
		Assert.Equal("Food: 99", Txt("FoodText"));
		Assert.True(Get<RogueLikeGameManager>("GameManager").playersTurn);

		int coins = Coins, happiness = Happiness;
		Run("click CloseButton", "click CancelButton");
		Assert.False(Shown("BackToPetPanel"));
		Run("click CloseButton", "click ConfirmButton");
		// Giving up on day 2 pays 16 coins and 2 happiness and stores 2 as the best score.
		Assert.Equal(new[] { "2", "2", "16" }, new[] { "ResultScore", "ResultBestScore", "CoinsValue" }.Select(Txt));
		Assert.False(Shown("Controller"));
		Assert.Equal(coins + 16, Coins);
		Assert.Equal(happiness + 2, Happiness);
		Assert.Equal(2, PlayerPrefs.GetInt("highScore"));
		Run("click HomeButton");
		Assert.True(Shown("Interface"));
	}

	[Fact]
	public void MovesCostFoodAndAWallBlocksUntilChopped()
	{
		OpenClearedBoard();
		// Each chop costs one food and one wall hp, leaving hp 2 after the first. Two more chops
		// remove the wall (food 97), and a step makes 96.
		Wall wall = Place(b => b.wallTiles[0], 1, 0).GetComponent<Wall>();
		Run("click Right", "wait 0.3");
		Assert.Equal(Vector3.zero, Me.position);
		Assert.Equal("Food: 99", Txt("FoodText"));
		Assert.Equal(2, wall.hp);
		Assert.Equal("playerChop", Me.GetComponent<Animator>().trigger);
		Run("click Right", "wait 0.3", "click Right", "wait 0.3");
		Assert.False(wall.gameObject.activeSelf);
		Assert.Equal("Food: 97", Txt("FoodText"));
		Run("click Up", "wait 0.3");
		Assert.Equal("Food: 96", Txt("FoodText"));
	}

	[Fact]
	public void FoodAndSodaAddTheirPoints()
	{
		OpenClearedBoard();
		GameObject food = Place(b => b.foodTiles[0], 1, 0), soda = Place(b => b.foodTiles[1], 2, 0);
		// Each move costs one food: 100-1+10 = 109, then 109-1+20 = 128.
		Run("click Right", "wait 0.3");
		Assert.Equal("+10 Food: 109", Txt("FoodText"));
		Run("click Right", "wait 0.3");
		Assert.Equal("+20 Food: 128", Txt("FoodText"));
		Assert.False(food.activeSelf || soda.activeSelf);
	}

	// The run ends once, by an enemy's attack while a second enemy has still to move, or by the
	// player's own step with the enemy beside it.
	[Theory]
	[InlineData(88, 1, "-88 Food: 0")]
	[InlineData(87, 2, "Food: 0")]
	public void EnemyAttacksTakeFoodAndNoFoodEndsTheRunOnce(int damage, int steps, string food)
	{
		OpenClearedBoard();
		int coins = Coins, happiness = Happiness;
		Enemy enemy = TheEnemy;
		enemy.transform.position = new Vector3(0f, 2f, 0f);
		// The enemy two cells up attacks after the step without moving: 100-1-10 = 89.
		Run("click Up", "wait 0.3");
		Assert.Equal("-10 Food: 89", Txt("FoodText"));
		Assert.Equal("enemyAttack", enemy.GetComponent<Animator>().trigger);
		Assert.Equal(new Vector3(0f, 2f, 0f), enemy.transform.position);
		enemy.playerDamage = damage;
		// Damage 88: the blocked step costs 1 (88 left) and the attack takes 88, ending the run
		// while the second enemy still has to move. Damage 87: 89-1-87 = 1, and the next step uses
		// up the last food.
		if (steps == 1) Place(b => b.enemyTiles[0], 1, 1);
		for (int i = 0; i < steps; i++) Run("click Up", "wait 0.3");
		Assert.Equal(food, Txt("FoodText"));
		Assert.True(Shown("GameOverPanel"));
		Assert.Equal("16", Txt("CoinsValue"));
		Assert.Equal(coins + 16, Coins);
		Assert.Equal(happiness + 2, Happiness);
		// The music stops at game over.
		Assert.False(Get<SoundManagerRoguelike>("GameManager").musicSource.isPlaying);
	}

	[Fact]
	public void TheExitBuildsTheNextDay()
	{
		OpenClearedBoard();
		GameObject board = GameObject.Find("Board");
		// One cell below the exit at (7, 7).
		Me.position = new Vector3(7f, 6f, 0f);
		Run("click Up", "wait 0.3");
		Assert.False(Shown("Controller"));
		Run("wait 1");
		Assert.Equal("Day 3", Txt("LevelText"));
		Assert.Equal(Vector3.zero, Me.position);
		// Unity's null test fails on the old Board once it is destroyed, and a new Board has been
		// built.
		Assert.False(board);
		Assert.True(Shown("Board"));
		Assert.Equal(3, PlayerPrefs.GetInt("highScore"));
		Run("wait 2", "click Right", "wait 0.3");
		// Food carries over between days: 100-1 on the step to the exit, then 98 after the first
		// move of day 3.
		Assert.Equal("Food: 98", Txt("FoodText"));
	}
}
