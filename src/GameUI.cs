/*
 * Links the stick game's score text and result panel to GameManager. The score text is refreshed
 * every frame. The play and home buttons call GameManager's Restart and Quit. GameOver fills the
 * panel with the score, the best score and the coins, counted as the score times 5, the same rate
 * GameManager uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUI : MonoBehaviour {
    public GameObject gameOverPanel;
    public Button playButton;
    public Button homeButton;
    public Text scoreText;
    public Text resultScore;
    public Text resultBestScore;
    public Text resultCoins;
    // Use this for initialization
    void Start () {
        gameOverPanel.SetActive(false);
        SetupButton();
		scoreText.text = "" + Singleton<GameManager>.GetInstance ().score;
    }
	
	// Update is called once per frame
	void Update () {
        SetScoreText(Singleton<GameManager>.GetInstance().score);
    }

    public void SetScoreText (int score)
    {
        scoreText.text = "" + score;
    }

    private void SetupButton()
    {
        // The listeners are added in code, so the buttons need no handlers assigned in the
        // Inspector.
        playButton.onClick.AddListener(Restart);
        homeButton.onClick.AddListener(Quit);
    }

    private void Restart()
    {
        Singleton<SoundManager>.GetInstance().MakeClickSound();
        Singleton<GameManager>.GetInstance().Restart();
    }

    private void Quit()
    {
        Singleton<SoundManager>.GetInstance().MakeClickSound();
        Singleton<GameManager>.GetInstance().Quit();
    }

    public void GameOver()
    {
        gameOverPanel.SetActive(true);
        int score = Singleton<GameManager>.GetInstance().score;
        resultScore.text = "" + score;
        // GameManager.GameOver has already saved the best score before the fall animation ends and
        // this runs, so the value shown already includes this run.
        resultBestScore.text = "" + Singleton<GameManager>.GetInstance().bestScore;
        resultCoins.text = "" + (score * 5);
    }
}
