/*
 * The grid roguelike: the manager object with the board builder, sounds and leaderboard; the
 * player at (0, 0) on an 8x8 board (exit at (7, 7)); the day banner, the food and best-days
 * texts, the on-screen arrows, the close button with its back-to-pet panel and the result panel.
 * Walls, outer walls, enemies and the player block on layer 8.
 */
using UnityEngine;
using UnityEngine.UI;
using Completed;

public static partial class Scenes
{
	const int BlockingLayer = 8;

	static void Roguelike()
	{
		Camera().transform.position = At(3.5f, 3.5f);
		GameObject gm = Obj("GameManager");
		RogueLikeGameManager manager = Add<RogueLikeGameManager>(gm);
		Add<BoardManager>(gm, b =>
		{
			b.floorTiles = new[] { Tile("Floor") };
			b.outerWallTiles = new[] { Tile("OuterWall", blocks: true) };
			b.wallTiles = new[] { Tile("Wall", blocks: true) };
			Add<Wall>(b.wallTiles[0]);
			b.foodTiles = new[] { Tile("Food", "Food", trigger: true), Tile("Soda", "Soda", trigger: true) };
			b.exit = Tile("Exit", "Exit", trigger: true);
			GameObject enemy = Tile("Enemy", "Enemy", blocks: true);
			Add<Animator>(enemy);
			Add<Rigidbody2D>(enemy);
			Add<Enemy>(enemy, e => { e.playerDamage = 10; e.blockingLayer = 1 << BlockingLayer; });
			b.enemyTiles = new[] { enemy };
		});
		Add<UnionLeadBoardManager>(gm, l => l.leaderboardId = "roguelike_best");
		AudioSource efx = Add<AudioSource>(gm);
		AudioSource music = Add<AudioSource>(gm, a => { a.clip = Clip("music"); a.loop = true; });
		SoundManagerRoguelike sound = Add<SoundManagerRoguelike>(gm, s => { s.efxSource = efx; s.musicSource = music; });
		CthulhuSceneManager scenes = Add<CthulhuSceneManager>(gm);

		GameObject p = Obj("Player", tag: "Player");
		p.layer = BlockingLayer;
		Art(p);
		Box(p, 1f, 1f);
		Add<Rigidbody2D>(p);
		Add<Animator>(p);
		GameObject canvas = Obj("Canvas");
		Player player = Add<Player>(p, x =>
		{
			x.rogueLikeGameManager = manager;
			x.soundManager = sound;
			x.foodText = Label(canvas, "FoodText");
			x.blockingLayer = 1 << BlockingLayer;
			x.moveSound1 = Clip("footstep1");
			x.moveSound2 = Clip("footstep2");
			x.eatSound1 = Clip("eat1");
			x.eatSound2 = Clip("eat2");
			x.drinkSound1 = Clip("drink1");
			x.drinkSound2 = Clip("drink2");
			x.gameOverSound = Clip("die");
		});

		GameObject banner = Obj("LevelImage", canvas);
		GameObject controller = Obj("Controller", canvas, false);
		foreach (string way in new[] { "Left", "Right", "Up", "Down" }) Btn(controller, way, player, "Move" + way);
		GameObject over = Obj("GameOverPanel", canvas, false);
		Label(over, "Title", nameID: "GAME_OVER");
		GameObject back = Obj("BackToPetPanel", canvas, false);
		Label(back, "Title", nameID: "BACK_TO_PET");
		Btn(back, "ConfirmButton", manager, "ConfirmButtonEndGame");
		Add<Button>(Obj("CancelButton", back)).onClick.AddPersistentListener(back, "SetActive", "false");
		manager.levelText = Label(banner, "LevelText");
		manager.levelImage = banner;
		manager.score = Label(canvas, "ScoreText", active: false);
		manager.controller = controller;
		manager.closeButton = Btn(canvas, "CloseButton", manager, "ShowBackToPetPanel", active: false).gameObject;
		manager.gameoverPanelLang = over;
		manager.resultScore = Label(over, "ResultScore");
		manager.resultBestScore = Label(over, "ResultBestScore");
		manager.coinsValue = Label(over, "CoinsValue");
		manager.backToPetLang = back;
		Btn(over, "HomeButton", scenes, "LoadScene", "Main");
		Btn(over, "LeaderboardButton", manager, "SubmitAndShowLeaderboard");
	}

	// A board piece: art, and a one-cell collider when it blocks (layer 8) or is picked up (trigger).
	static GameObject Tile(string name, string tag = "Untagged", bool blocks = false, bool trigger = false)
	{
		GameObject go = Prefab(name, tag);
		Art(go);
		if (blocks || trigger) Box(go, 1f, 1f, trigger);
		if (blocks) go.layer = BlockingLayer;
		return go;
	}
}
