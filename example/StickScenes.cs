/*
 * The stick game: its title screen and its round. The camera (size 5, aspect 0.5625) puts the
 * view's left edge at -2.8125, so a stand 1.625 wide puts the stick's pivot at x -2 and the hero at
 * -2.3. The stick (5 long at scale 1) grows 1 unit a second: `touch`, `wait S`, `release` makes it
 * S + 0.05 long (the release frame grows it once more), so its tip, where the hero stops, is at
 * x S - 1.95. The next stand is drawn between x 0 and 2, from 0.325 to 1.95 wide.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Title()
	{
		Camera();
		GameManager gm = StickManagers();
		GameObject ui = Obj("TitleUI");
		GameObject on = Obj("SoundOnButton", ui), off = Obj("SoundOffButton", ui);
		Add<TitleUI>(ui, t => { t.playButton = Add<Button>(Obj("PlayButton", ui)); t.soundOn = Add<Button>(on); t.soundOff = Add<Button>(off); });
		// Each sound button hides itself and shows the other one.
		foreach (var (a, b) in new[] { (on, off), (off, on) })
		{
			a.GetComponent<Button>().onClick.AddPersistentListener(a, "SetActive", "false");
			a.GetComponent<Button>().onClick.AddPersistentListener(b, "SetActive", "true");
		}
		Label(ui, "PlayText", nameID: "PLAY");
		Btn(ui, "LeaderboardButton", gm, "SubmitAndShowLeaderboard");
	}

	static void Game()
	{
		Camera();
		GameManager gm = StickManagers();
		GameObject stand = Prefab("Stand");
		stand.transform.position = At(0f, -3.5f);
		Art(stand);
		Box(stand, 1.625f, 3f);
		Add<Stand>(stand);

		GameObject spawnerObject = Obj("StandSpawner");
		StandSpawner spawner = Add<StandSpawner>(spawnerObject, s =>
		{
			s.stand = stand;
			(s.neareast = Obj("Neareast", spawnerObject).transform).position = At(0f, -3.5f);
			(s.farthest = Obj("Farthest", spawnerObject).transform).position = At(2f, -3.5f);
		});

		GameObject rotatorObject = Obj("Rotator");
		rotatorObject.transform.position = At(-2f, -2f);
		Rotator rotator = Add<Rotator>(rotatorObject, r => r.stand = stand);
		GameObject stickObject = Obj("Stick", rotatorObject);
		Art(stickObject);
		Box(stickObject, 0.1f, 5f);
		StickController stick = Add<StickController>(stickObject, s => s.rotator = rotator);

		GameObject hero = Obj("Hero");
		hero.transform.position = At(-2.3f, -1.5f);
		Art(hero);
		Add<Animator>(hero);
		PlayerController player = Add<PlayerController>(hero, p => { p.rotator = rotator; p.stick = stick; p.standSpawner = spawner; });
		rotator.player = player;
		Add<OnClick>(Obj("Input"), o => { o.stick = stick; o.rotator = rotator; o.player = player; });

		GameObject canvas = Obj("Canvas");
		GameObject panel = Obj("GameOverPanel", canvas, false);
		Label(panel, "Title", nameID: "GAME_OVER");
		player.gameUI = Add<GameUI>(canvas, u =>
		{
			u.scoreText = Label(canvas, "ScoreText", "0");
			u.gameOverPanel = panel;
			u.resultScore = Label(panel, "ResultScore");
			u.resultBestScore = Label(panel, "ResultBestScore");
			u.resultCoins = Label(panel, "ResultCoins");
			u.playButton = Add<Button>(Obj("PlayButton", panel));
			u.homeButton = Add<Button>(Obj("HomeButton", panel));
		});
		Btn(panel, "LeaderboardButton", gm, "SubmitAndShowLeaderboard");

		GameObject pausePanel = Obj("PausePanel", canvas, false);
		Btn(canvas, "PauseButton", gm, "Pause").onClick.AddPersistentListener(pausePanel, "SetActive", "true");
		Btn(pausePanel, "ResumeButton", gm, "Resume").onClick.AddPersistentListener(pausePanel, "SetActive", "false");
		Btn(pausePanel, "QuitButton", gm, "Quit");
	}

	// The stick game's GameManager (with its leaderboard) and SoundManager, in both scenes.
	static GameManager StickManagers()
	{
		GameObject gm = Obj("GameManager");
		GameManager manager = Add<GameManager>(gm);
		Add<UnionLeadBoardManager>(gm, l => l.leaderboardId = "stick_best");
		GameObject sound = Obj("SoundManager");
		AudioSource source = Add<AudioSource>(sound);
		Add<SoundManager>(sound, m =>
		{
			m.mySources = source;
			m.clickSound = Clip("click");
			m.gameOverSound = Clip("gameover");
			m.fallSound = Clip("fall");
			m.deadSound = Clip("dead");
			m.scoreSound = Clip("score");
			m.growSound = Clip("grow");
			m.landingSound = Clip("landing");
		});
		return manager;
	}
}
