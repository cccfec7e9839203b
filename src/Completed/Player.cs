/*
 * Handles the player in the grid game and keeps its food count. Each move costs one food point and
 * updates the food label. A blocked step into a Wall chops at it instead of moving. Touching Food
 * or Soda adds points, and touching Exit schedules Restart so the manager can build the next day.
 * After each move the player clears RogueLikeGameManager.playersTurn, which lets the manager move
 * the enemies. Enemies call LoseFood, and once food reaches zero or below the manager's GameOver
 * runs.
 */
using UnityEngine;
using UnityEngine.UI; //Allows us to use UI.
using DG.Tweening;

namespace Completed

{
    public class Player : MovingObject //We are using inheritance to inherit from the MovingObject class. The Player class is a child of MovingObject
        {
            /// <summary>
            /// Shared with the manager. Its playersTurn flag hands turns back and forth, and its
            /// controller and close button are hidden at the exit.
            /// </summary>
            public RogueLikeGameManager rogueLikeGameManager;
            public SoundManagerRoguelike soundManager;
			/// <summary>
			/// Shows the current food total. After a pickup or a hit, the text also shows the
			/// change, with a "+" or "-" in front.
			/// </summary>
			public Text foodText;

            public AudioClip moveSound1;                //1 of 2 Audio clips to play when player moves.
            public AudioClip moveSound2;                //2 of 2 Audio clips to play when player moves.
            public AudioClip eatSound1;                 //1 of 2 Audio clips to play when player collects a food object.
            public AudioClip eatSound2;                 //2 of 2 Audio clips to play when player collects a food object.
            public AudioClip drinkSound1;               //1 of 2 Audio clips to play when player collects a soda object.
            public AudioClip drinkSound2;               //2 of 2 Audio clips to play when player collects a soda object.
            public AudioClip gameOverSound;             //Audio clip to play when player dies.


            private Animator animator;                  //What type our component will be called. (Used to store the object as a variable at start)
            /// <summary>
            /// Read from the manager only in Start, which Unity runs once, so Restart does not
            /// reset it and the total carries from one day into the next.
            /// </summary>
            private int food;                           //Used to store player food points total during level.

            public float restartLevelDelay =1f;     // Time in seconds to restart the level. Gives the sounds 1 second to play.

            public int pointsPerFood = 10;          //How much each food item gives to the players food points total.
            public int pointsPerSoda = 20;          //How much each soda item gives to the players food points total.
            public int wallDamage = 1;              //How much damage a player does to a wall when attacking.

            protected override void Start()         //Overriding the Start function of MovingObject
            {
                //Get a component reference to the Player's animator component
                animator = GetComponent<Animator>();

                //Get the current food point total stored in the RogueLikeGameManager.
                food = rogueLikeGameManager.playerFoodPoints;

				foodText.text = GameData.instance.languageManager.GetTranslation ("minigame_food") + ": " + food;
                //Call the start function of MovingObject.
                base.Start();
            }

            /// <summary>
            /// Each Move method asks for a one-cell step in grid units: x is -1 or 1 for left or
            /// right, and y is 1 or -1 for up or down.
            /// </summary>
            public void MoveLeft(){
                if (!this.enabled || !rogueLikeGameManager.playersTurn)
                    return;

                // Passing Wall as the type means a Wall blocking the step is handed to OnCantMove,
                // which damages it.
                AttemptMove<Wall>(-1, 0);
            }

            public void MoveRight(){
                if (!this.enabled || !rogueLikeGameManager.playersTurn)
                    return;

                AttemptMove<Wall>(1, 0);
            }

            public void MoveUp(){
                if (!this.enabled || !rogueLikeGameManager.playersTurn)
                    return;

                AttemptMove<Wall>(0, 1);
            }

            public void MoveDown(){
                if (!this.enabled || !rogueLikeGameManager.playersTurn)
                    return;

                AttemptMove<Wall>(0, -1);
            }
				

            /// <summary>
            /// The food point is taken before the move is tried, so chopping a wall also costs one
            /// point; for example, 100 food drops to 99 whether or not the player moves.
            /// </summary>
            protected override void AttemptMove <T> (int xDir, int yDir)
            {
                //Every time player moves, subtract from food points total.
                food--;

				foodText.text = GameData.instance.languageManager.GetTranslation ("minigame_food") + ": " + food;

                //Call the AttemptMove function from MovingObject.
                base.AttemptMove <T> (xDir, yDir);

                //Hit allows us to reference the result of the Linecast done in Move.
                RaycastHit2D hit;

				//If Move returns true, meaning Player was able to move into an empty space.
				if(Move (xDir, yDir, out hit))
				{
					// The footstep sound plays only when Move reported that the step succeeded.
					soundManager.RandomizeSfx (moveSound1, moveSound2);
				}

                //Check if food point total is less than or equal to zero.
                CheckIfGameOver();

                //Set the playersTurn boolean of RogueLikeGameManager to false now that players turn is over.
                rogueLikeGameManager.playersTurn = false;
            }


            /// <summary>
            /// The base class calls this with the blocking component, and the component is cast to
            /// Wall before it is damaged.
            /// </summary>
            protected override void OnCantMove <T> (T component)
            {
                //Set hitWall to equal the component passed in as a parameter.
                Wall hitWall = component as Wall;

                //Call the DamageWall function of the Wall we are hitting.
                hitWall.DamageWall (wallDamage);

                //Set the attack trigger of the player's animation controller in order to play the player's attack animation.
                animator.SetTrigger ("playerChop");
            }


            /// <summary>
            /// Pickups and the exit are told apart only by the tag of the trigger collider the
            /// player enters.
            /// </summary>
            private void OnTriggerEnter2D (Collider2D other)
            {
                    if (other.tag == "Exit")
                    {
                        // Restart is called by name after the delay. Nothing else in this class
                        // calls it.
                        Invoke ("Restart", restartLevelDelay);

                        enabled = false;
						
						// Hiding the on-screen controls blocks input during the change of day. The
						// manager's HideLevelImage shows them again once the new day starts.
						rogueLikeGameManager.controller.SetActive (false);
						rogueLikeGameManager.closeButton.SetActive (false);
                    
                    }
                    else if (other.tag == "Food")
                    {
                        // For example, 57 food plus 10 gives 67, and the label reads "+10 "
                        // followed by the translated food word and ": 67".
                        food += pointsPerFood;

						foodText.text = "+" + pointsPerFood + " " + GameData.instance.languageManager.GetTranslation ("minigame_food") + ": " + food;

                        soundManager.RandomizeSfx (eatSound1, eatSound2);

                        // The pickup is deactivated rather than destroyed, so its trigger cannot
                        // fire a second time.
                        other.gameObject.SetActive (false);
                    }
                    else if (other.tag == "Soda")
                    {
                        // Soda adds pointsPerSoda, for example 40 + 20 = 60.
                        food += pointsPerSoda;

						foodText.text = "+" + pointsPerSoda + " " + GameData.instance.languageManager.GetTranslation ("minigame_food") + ": " + food;

						soundManager.RandomizeSfx (drinkSound1, drinkSound2);

                        other.gameObject.SetActive (false);

                    }
            }



            public void Restart ()
            {
                enabled = true;
                // InitGame increases the day count and lays out a new board.
                rogueLikeGameManager.InitGame ();

				transform.position = new Vector3 (0f, 0f, 0f); // On the second level, player will be off the grid, so need to reset their position.
            }

            //LoseFood is called when an enemy attacks the player.
            //It takes a parameter loss which specifies how many points to lose.
            public void LoseFood (int loss)
            {
                //Set the trigger for the player animator to transition to the playerHit animation.
                animator.SetTrigger ("playerHit");

                //Subtract lost food points from the players total.
                food -= loss;

				// For example, with 30 food a loss of 10 leaves 20, and the label reads "-10 "
				// followed by the translated food word and ": 20".
				foodText.text = "-" + loss + " " + GameData.instance.languageManager.GetTranslation ("minigame_food") + ": " + food;

                //Check to see if game has ended.
                CheckIfGameOver ();
            }

            //CheckIfGameOver checks if the player is out of food points and if so, ends the game.
            public void CheckIfGameOver ()
            {
                //Check if food point total is less than or equal to zero.
                if (food <= 0)
                { 
                    // The game-over sound plays before the music stops, and then the manager shows
                    // the results.
                    soundManager.PlaySingle (gameOverSound);

                    soundManager.musicSource.Stop();

					rogueLikeGameManager.GameOver ();
                }
            }
        }
}
