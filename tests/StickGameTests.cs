/*
 * Plays the stick mini-game through the MiniGameTest base: each test opens it from StickButton,
 * drives it with the text commands passed to Run, and checks UI visibility, component fields,
 * PlayerPrefs, coin and happiness totals and leaderboard records. The tests cover the title-screen
 * sound toggle, a full round that lands, scores, misses and pays out, the exact-edge miss, when
 * the best score is saved, and which value each of the three games sends to its leaderboard.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnionAssets.FLE;
using Xunit;

// The stick scene puts the pivot at x -2 and the hero at -2.3; the stick grows 1 unit a second.
public class StickGameTests : MiniGameTest
{
	[Fact]
	public void TitleScreenSwitchesSoundAndPlays()
	{
		Open("StickButton");
		Assert.True(Shown("SoundOnButton"));
		Assert.False(Shown("SoundOffButton"));
		AudioSource source = Get<SoundManager>("SoundManager").mySources;
		Run("click SoundOnButton");
		// The sound button mutes the shared SoundManager source, and the off button restores full
		// volume with a click sound.
		Assert.Equal(0f, source.volume);
		Assert.False(Get<GameManager>("GameManager").soundOn);
		Assert.True(Shown("SoundOffButton"));
		Run("click SoundOffButton");
		Assert.Equal(1f, source.volume);
		Assert.True(Get<GameManager>("GameManager").soundOn);
		Assert.Equal("click", source.played.Last());
		Run("click PlayButton");
		Assert.True(Shown("StandSpawner"));
		Assert.True(Get<GameManager>("GameManager").isGrowable);
	}

	[Fact]
	public void RoundLandsScoresMissesAndPays()
	{
		Open("StickButton");
		Run("click PlayButton");
		int coins = Coins, happiness = Happiness;
		float stand = Get<StandSpawner>("StandSpawner").nextStand.transform.position.x;
		Transform stick = Get<StickController>("Stick").transform;
		// Grown 0.5, frozen by the pause, then grown to the middle of the next stand (the resume
		// and release frames add 0.05 each).
		Run("touch 10 10", "wait 0.5", "click PauseButton", "wait 1");
		// A y scale of 0.1 is a length of 0.5, since the edge test below equates a y scale of 0.5
		// with a stick 2.5 long.
		Assert.Equal(0.1f, stick.localScale.y, 3);
		Assert.True(Shown("PausePanel"));
		// The tip must reach from the pivot at -2 to the stand's centre, a length of stand + 2;
		// the 0.5 already grown plus the two 0.05 frames leave stand + 2 - 0.6 to wait.
		// InvariantCulture keeps the decimal point a dot whatever the machine's locale.
		Run("click ResumeButton", "wait " + (stand + 2f - 0.6f).ToString(CultureInfo.InvariantCulture), "release 10 10", "wait 1.5");
		Assert.Equal(1, Get<GameManager>("GameManager").score);
		Assert.Equal("1", Txt("ScoreText"));
		Assert.Contains("score", Get<SoundManager>("SoundManager").mySources.played);

		// A stick too short: the hero walks off, falls, and the results show.
		Run("touch 10 10", "release 10 10", "wait 2");
		// The results show the round's score of 1, the best of 1 and 5 coins, and the same 5 coins
		// are added to the Coins total.
		Assert.Equal(new[] { "1", "1", "5" }, new[] { "ResultScore", "ResultBestScore", "ResultCoins" }.Select(Txt));
		Assert.Equal(1, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal(coins + 5, Coins);
		Assert.Equal(happiness + 1, Happiness);

		// Restart goes back through Empty to the title screen; quitting from the pause panel to Main.
		Run("click PlayButton");
		Assert.True(Shown("TitleUI"));
		Run("click PlayButton", "click PauseButton");
		// Pausing stops time, and quitting must set it back to 1 or Main would open frozen.
		Assert.Equal(0f, Time.timeScale);
		Run("click QuitButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("Interface"));
	}

	[Fact]
	public void StoppingExactlyOnTheNextStandsEdgeIsAMiss()
	{
		Open("StickButton");
		Run("click PlayButton", "touch 10 10", "release 10 10");
		// A stick 2.5 long: the hero walks from -2.3 to exactly 0.5, where the next stand begins.
		Get<StickController>("Stick").transform.localScale = new Vector3(1f, 0.5f, 1f);
		GameObject next = Get<StandSpawner>("StandSpawner").nextStand;
		next.transform.localScale = Vector3.one;
		// The centre sits at 0.5 + 0.8125 = 1.3125, so with a width of 1.625 at scale one the
		// stand's left edge is exactly 0.5, the stick's tip.
		next.transform.position = new Vector3(0.5f + 1.625f / 2, -3.5f, 0f);
		Run("wait 1.5");
		Assert.Equal(0.5f, Get<PlayerController>("Hero").transform.position.x);
		Assert.True(Get<GameManager>("GameManager").isGameOver);
		Assert.Equal(0, Get<GameManager>("GameManager").score);
	}

	[Fact]
	public void BestScoreIsSavedOnlyWhenBeaten()
	{
		// A stored best of 3 beats the round's 0, so neither the results nor PlayerPrefs change.
		PlayerPrefs.SetInt("BestScore", 3);
		Open("StickButton");
		Run("click PlayButton", "touch 10 10", "release 10 10", "wait 2");
		Assert.Equal("0", Txt("ResultScore"));
		Assert.Equal("3", Txt("ResultBestScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("BestScore"));
	}

	[Fact]
	public void LeaderboardsGetTheLargerOfBestAndCurrentScore()
	{
		PlayerPrefs.SetInt("BestScore", 3);
		PlayerPrefs.SetInt("SavedScore", 4);
		PlayerPrefs.SetInt("highScore", 5);
		// Clearing makes each key read below come only from this test's submissions.
		Leaderboards.Best.Clear();
		Open("StickButton");
		Run("click LeaderboardButton");
		// With the score at 0, the stick game sends its BestScore of 3.
		Assert.Equal(3, Leaderboards.Best["stick_best"]);
		Get<GameManager>("GameManager").score = 6;
		Run("send GameManager SubmitAndShowLeaderboard");
		Get<GameManager>("GameManager").score = 0;
		Run("click LeaderboardButton");
		// Clicking again after resetting the score to 0 still leaves 6 recorded.
		Assert.Equal(6, Leaderboards.Best["stick_best"]);

		// The swipe game sends SavedScore 4, then the 7 read from ScoreText once that is larger.
		Run("load Swipe", "send DotPlayer SubmitAndShowLeaderboard");
		Assert.Equal(4, Leaderboards.Best["swipe_best"]);
		Get<UnityEngine.UI.Text>("ScoreText").text = "7";
		Run("send DotPlayer SubmitAndShowLeaderboard");
		Assert.Equal(7, Leaderboards.Best["swipe_best"]);

		Run("load Roguelike", "send GameManager SubmitAndShowLeaderboard");
		// The roguelike sends highScore 5, then level 8 once that is higher.
		Assert.Equal(5, Leaderboards.Best["roguelike_best"]);
		Get<Completed.RogueLikeGameManager>("GameManager").level = 8;
		Run("send GameManager SubmitAndShowLeaderboard");
		Assert.Equal(8, Leaderboards.Best["roguelike_best"]);
		Assert.Contains("Leaderboard roguelike_best: best 8", output.ToString());
	}
}
