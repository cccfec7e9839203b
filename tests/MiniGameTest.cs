using UnityEngine;
using UnityEngine.UI;

/// <summary>The mini-games' tests: each opens its game from the pet game's menu, as a player does.</summary>
public abstract class MiniGameTest : GameTest
{
	// Main, its mini-games section, then the game's button (Main → Empty → the game).
	protected void Open(string button)
	{
		Launch();
		Run("click MiniGamesButton", "click " + button);
	}

	protected static int Coins => GameData.instance.coins;

	protected static int Happiness => GameData.instance.pet.happinessBar;
}
