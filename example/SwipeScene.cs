/*
 * The swipe game (build index 0): the player on the centre of a 3x3 grid of one-unit cells at the
 * origin, black dots coming in along the rows and columns from 11 units out, one blue point at a
 * time on the grid. The Home button of the result panel goes back to Main through Empty.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Swipe()
	{
		Camera();
		CthulhuSceneManager scenes = Add<CthulhuSceneManager>(Obj("SceneManager"));
		GameObject player = Obj("DotPlayer");
		Art(player);
		Box(player, 0.5f, 0.5f);
		AudioSource audio = Add<AudioSource>(player);
		Obj("TopPoint").transform.position = At(0f, 1f);
		Obj("RightPoint").transform.position = At(1f, 0f);

		GameObject black = Prefab("BlackDot", "Black");
		Art(black);
		Box(black, 0.4f, 0.4f, true);
		Add<DotEnemy>(black, e => e.speed = 3f);
		GameObject blue = Prefab("BlueDot", "Point");
		Art(blue);
		Box(blue, 0.4f, 0.4f, true);
		Add<DotPoint>(blue);
		GameObject plusOne = Prefab("PlusOne");
		Add<Text>(plusOne, t => t.text = "+1");
		Add<PlusOne>(plusOne);

		GameObject canvas = Obj("Canvas");
		GameObject over = Obj("GameOver", canvas, false);
		Label(over, "Title", nameID: "GAME_OVER");
		GameControllerSwipe game = Add<GameControllerSwipe>(player, g =>
		{
			g.playerAudioSource = audio;
			g.moveSound = Clip("move");
			g.ScoreupSound = Clip("scoreup");
			g.GameOverAudio = Clip("gameover");
			g.BlackSpawnRate = 1.5f;
			g.blackDotPrefab = black;
			g.blueDotPrefab = blue;
			g.plusOnePrefab = plusOne;
			g.ScoreText = Label(canvas, "ScoreText", "0").gameObject;
			g.HighscoreText = Label(canvas, "HighscoreText", "0").gameObject;
			g.gameOver = over;
			g.GameOverScoreText = Label(over, "GameOverScoreText").gameObject;
			g.GameOverCoinsText = Label(over, "GameOverCoinsText").gameObject;
			g.FadePanel = Obj("FadePanel", canvas, false);
		});
		Add<UnionLeadBoardManager>(player, l => l.leaderboardId = "swipe_best");
		Btn(canvas, "PauseButton", game, "PauseButton");
		Btn(over, "RestartButton", game, "RestartButton");
		Btn(over, "LeaderboardButton", game, "SubmitAndShowLeaderboard");
		Btn(over, "HomeButton", scenes, "LoadScene", "Main");
	}
}
