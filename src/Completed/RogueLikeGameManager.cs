/*
 * Runs the days and the turn order of the grid game. Start builds the enemy list, finds the
 * BoardManager and calls InitGame. InitGame raises the day, shows the day banner for
 * levelStartDelay seconds and sets up the board. Update waits until the player has used its turn
 * and no setup or enemy movement is running, then MoveEnemies moves every registered enemy in turn
 * and gives the turn back. The day count is the score: it is saved as the high score, turned into
 * coins and happiness at game over, and can be sent to the leaderboard.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 	//Allows us to use Lists. 
using UnityEngine.UI;				//Allows us to use UI.
using DG.Tweening;
using UnionAssets.FLE;

namespace Completed
{

	public class RogueLikeGameManager : MonoBehaviour
	{

		public Text levelText;
		public GameObject levelImage;
	 
		private BoardManager boardScript;                       //Store a reference to our BoardManager which will set up the level.
		/// <summary>
		/// Enemies join through AddEnemyToList and are cleared at the start of each day, so only
		/// the current board's enemies move.
		/// </summary>
		private List<Enemy> enemies;                            //List of all Enemy units, used to issue them move commands.
		/// <summary>
		/// Set while MoveEnemies runs, so Update does not start a second coroutine during the wait.
		/// </summary>
		private bool enemiesMoving;                             //Boolean to check if enemies are moving.
		private bool doingSetup = true;                         //Boolean to check if we're setting up board, prevent Player from moving during setup.

		public Text score;			//store a reference to the score text label.
		public GameObject controller; 	//Store a reference to the on-screen controller.
		public GameObject closeButton;

		public GameObject gameoverPanelLang;
		public Text resultScore;
		public Text resultBestScore;
		public Text coinsValue;
		public GameObject backToPetLang;

		public float levelStartDelay = 2f;                      //Time to wait before starting level, in seconds.
		public float turnDelay = 0.1f;                          //Delay between each Player turn.
		public int playerFoodPoints = 100;                      //Starting value for Player food points.
		/// <summary>
		/// Player clears this after each move, and MoveEnemies sets it again after the last enemy
		/// has moved.
		/// </summary>
		[HideInInspector] public bool playersTurn = true;
		/// <summary>
		/// InitGame raises this before it is used, so with the default of 1 the first day shown and
		/// saved is 2.
		/// </summary>
		public int level = 1;

		void Start()
		{  
			enemies = new List<Enemy>();

			boardScript = GetComponent<BoardManager>();

			InitGame();
		}

		//Initializes the game for each level.
		public void InitGame()
		{      
			level++;

			doingSetup = true;

			levelText.text = GameData.instance.languageManager.GetTranslation ("minigame_day") + " " + level;

			controller.SetActive (false);

			levelImage.SetActive(true);

			// doingSetup stays true until the banner hides, so Update cannot start enemy turns
			// while the board is being built.
			Invoke("HideLevelImage", levelStartDelay);

			// The list is cleared before SetupScene, so enemies from the previous day are not
			// moved again.
			enemies.Clear();

			boardScript.SetupScene(level);  

			// The high score is saved at the start of each day, so reaching a day counts even if
			// the player dies on it.
			StoreHighScore(level);  
		}

		//Hides black image used between levels
		void HideLevelImage()
		{
			ShowLevelImage(true);      //This will show the score and the controls once the level starts
			doingSetup = false;
		}

		//Switches between the level image and the in-game score and controls.
		void ShowLevelImage(bool value)
		{
			// One flag switches between two states: true shows the score and controls and hides
			// the banner, and false does the opposite.
			levelImage.SetActive(!value);
			score.gameObject.SetActive(value);
			controller.SetActive (value);
			closeButton.SetActive (value);
		}

		void Update ()
		{  
			//If either playersTurn or enemiesMoving or doingSetup are true, then return and don't allow anything more to happen.
			if(playersTurn || enemiesMoving || doingSetup)
				return;

			StartCoroutine (MoveEnemies ());
		}

		public void AddEnemyToList(Enemy enemy)
		{    
			enemies.Add(enemy);
		}


		public void  SubmitAndShowLeaderboard (){

			// The larger of the current day and the saved high score is sent; for example, day 7
			// with a saved 12 sends 12.
			int leaderBoardScore = level;

			if (PlayerPrefs.GetInt("highScore", 0) > level) {

				leaderBoardScore = PlayerPrefs.GetInt("highScore", 0);

			}

			GetComponent<UnionLeadBoardManager>().InitializeLeaderBoardAndSubmitScore(leaderBoardScore);
		}


		public void GameOver()
		{
			// The run ends here: no more enemy turns start, and the one under way stops.
			enabled = false;
			StopAllCoroutines();

			ShowLevelImage(false);

			gameoverPanelLang.SetActive(true);

			resultScore.text = "" + level;

			resultBestScore.text = "" + PlayerPrefs.GetInt("highScore", 0);

			// Coins are 8 per day; for example, day 6 gives 48 coins.
			if(level > 1)
				coinsValue.text = "" + (level * 8);
			else
				coinsValue.text = "0";

			if (GameData.instance != null) {
                if (level > 1)
				    GameData.instance.AddCoins (level * 8);

				GameData.instance.pet.AddHappiness (level);
			}

		}

		public void ShowBackToPetPanel(){

			backToPetLang.SetActive (true);

		}

		/// <summary>
		/// Closes both panels and then runs GameOver, which opens the result panel again and adds
		/// coins and happiness.
		/// </summary>
		public void ConfirmButtonEndGame(){

			gameoverPanelLang.SetActive (false);

			backToPetLang.SetActive (false);

			ShowLevelImage (false);

			GameOver ();
		}

		/// <summary>
		/// Enemies move one at a time, and after each one the coroutine waits that enemy's moveTime
		/// so their moves do not overlap.
		/// </summary>
		IEnumerator MoveEnemies()
		{
			enemiesMoving = true;
			yield return new WaitForSeconds(turnDelay);

			//If the count of enemies is 0
			if (enemies.Count == 0) 
			{    
				// With no enemies this extra wait still leaves a pause before the player gets the
				// turn back.
				yield return new WaitForSeconds(turnDelay);
			}

			for (int i = 0; i < enemies.Count; i++)
			{ 
				enemies[i].MoveEnemy();

				yield return new WaitForSeconds(enemies[i].moveTime);
			}

			playersTurn = true;

			enemiesMoving = false;
		}

		/// <summary>
		/// For example, a saved 5 and a new day of 6 saves 6. The label is then the translated
		/// "best" word, the saved value and the translated "days" word, joined without spaces.
		/// </summary>
		private void StoreHighScore(int newHighScore){

			int oldHighScore = PlayerPrefs.GetInt ("highScore", 0);

			if (newHighScore > oldHighScore) {
				PlayerPrefs.SetInt ("highScore", newHighScore);
			}

			score.text = GameData.instance.languageManager.GetTranslation("minigame_best") + PlayerPrefs.GetInt ("highScore", 0) + GameData.instance.languageManager.GetTranslation ("minigame_days");

		}

	}
}
