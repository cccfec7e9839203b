/*
 * Lists the three phases of play: before the game, during it, and after game over.
 */
using UnityEngine;

public enum GameStates
{	
	PREGAME,
	INGAME,
	GAMEOVER
	
}
