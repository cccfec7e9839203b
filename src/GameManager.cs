/*
 * Holds the state of a stick-game run: the pause and game-over flags, the current score, and the
 * best score saved under "BestScore". Score is called once for each successful crossing. GameOver
 * saves a new best, adds 5 coins per point and adds happiness equal to the score. Restart and Quit
 * reset the state and load the "Empty" scene, and Quit first sets GameData.loadScene to "Main".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnionAssets.FLE;

public class GameManager : Singleton<GameManager>
{

	public bool isPause = false;
	public bool isGameOver = false;

	public int score;
    public int bestScore;
    
    public bool soundOn = true;
    /// <summary>
    /// OnClick reads this before growing the stick. StickController clears it when growth stops,
    /// and it is set again after a successful landing and in Restart.
    /// </summary>
    public bool isGrowable = true;

    void Start()
    {
        bestScore = PlayerPrefs.GetInt("BestScore", 0);
    }

    public void Restart()
    {
        isGameOver = false;
        isGrowable = true;
        score = 0;

        Singleton<SoundManager>.GetInstance().MakeClickSound();

		SceneManager.LoadScene("Empty");
    }

    public void Pause()
    {
        isPause = true;
        // A timeScale of 0 freezes anything driven by Time.deltaTime, such as the stick's growth,
        // until Resume sets it back to 1.
        Time.timeScale = 0;
        Singleton<SoundManager>.GetInstance().MakeClickSound();
    }

    public void Resume()
    {
        isPause = false;
        Time.timeScale = 1;

		Singleton<SoundManager>.GetInstance().MakeClickSound();
    }

    public void Quit()
    {
        isPause = false;
        isGameOver = false;
        score = 0;

        // Quit sets timeScale back to 1 so that quitting from the pause menu does not carry a
        // frozen clock into the next scene.
        Time.timeScale = 1;
        Singleton<SoundManager>.GetInstance().MakeClickSound();

		GameData.instance.loadScene = "Main";

		SceneManager.LoadScene("Empty");
    }

    public void GameOver()
    {
        isGameOver = true;
        SaveData();

        Singleton<SoundManager>.GetInstance().MakeGameOverSound();

		if (GameData.instance != null) {
			// For example, a score of 4 gives 20 coins and adds 4 happiness.
			GameData.instance.AddCoins (score * 5);

			GameData.instance.pet.AddHappiness (score);
		}

    }

	public void  SubmitAndShowLeaderboard (){

		// The larger of this run's score and the saved best is sent to the leaderboard.
		int leaderBoardScore = score;

		if (bestScore > score) {

			leaderBoardScore = bestScore;

		}
		GetComponent<UnionLeadBoardManager>().InitializeLeaderBoardAndSubmitScore(leaderBoardScore);
	}

    private void SaveData()
    {
        if (score > bestScore)
        {
            bestScore = score;
            PlayerPrefs.SetInt("BestScore", bestScore);
        }
    }

    //These score should only increase/reset from OnClick.cs
    public void Score()
    {
        score++;
    }
}
