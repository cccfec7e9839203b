/*
 * Runs a round on a 3x3 grid centred on the player's start position. Swipes or arrow keys step the
 * player one cell at a time, black dots spawn repeatedly at twelve points outside the grid, and
 * one blue point at a time is placed on the grid. Touching a Point raises the score, which lives
 * only as the integer text of ScoreText and is parsed back whenever it is needed; Update copies it
 * into HighscoreText whenever it is larger. Touching a Black dot ends the round once: the best
 * score is saved under SavedScore, the panel is shown, and coins and pet happiness are paid out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameControllerSwipe : MonoBehaviour
{

    // variables
    private bool NewHighscore;
    /// <summary>
    /// Starts at -1 on both axes so that a touch ending without a recorded Began is ignored. x is
    /// set back to -1 after each swipe is read.
    /// </summary>
    private Vector2 touchOrigin = -Vector2.one;
    private bool controlsON, pause;
    private Vector2 startPosition;
    private GameObject tileTop, tileRight;
    private float horizontalValue;
    /// <summary>
    /// Public so that spawned PlusOne effects can read the grid's vertical step.
    /// </summary>
    public float verticalValue;
    public GameObject gameOver;
    public GameObject ScoreText,GameOverScoreText,GameOverCoinsText, HighscoreText, FadePanel;
    public AudioSource playerAudioSource;
    public AudioClip moveSound, ScoreupSound, GameOverAudio;
    /// <summary>
    /// Seconds between black dot spawns, read once in Start.
    /// </summary>
    [Range(0,3)] // Se puede controlar el spawneo en el inspector
    public float BlackSpawnRate;
    public GameObject blackDotPrefab, blueDotPrefab, plusOnePrefab;
    private Vector2[] positionsBlackSpawn;
    /// <summary>
    /// True once both axes read zero. A keyboard move clears it, so holding a key gives one step
    /// per press.
    /// </summary>
    bool axisRelised = true;
    private int horizontalT, verticalT;
    /// <summary>
    /// Guards the game-over branch so that further Black contacts in the same round pay nothing
    /// more.
    /// </summary>
    bool isGameOver = false;
    
    // Use this for initialization
	void Start () {
        // Se da un valor a las variables
        controlsON = true;
        pause = false;
        // Objects named TopPoint and RightPoint must exist in the scene; their offsets from the
        // player set the grid spacing.
        tileTop = GameObject.Find("TopPoint"); // Se buscan y se guardan para calcularles la pocision despues
        tileRight = GameObject.Find("RightPoint"); 
        horizontalValue = tileRight.transform.position.x - transform.position.x; // Se obtiene la distancia entre el centro del mapa y y el punto derecho
        verticalValue = tileTop.transform.position.y - transform.position.y;
        startPosition = transform.position; // Se guarda la posicion inicial del jugador, que es el centro del mapa
        // Se inicializa la funcion de spawn los bloques negros, esta se repite cada x tiempo que se le sete arriba
        InvokeRepeating("SpawnBlack", 0, BlackSpawnRate);
        // Se le da un segundo de delay a la funcion que vuelve a spawnear los bloques azules tras recolectarse uno
        Invoke("SpawnBlue", 1);

        NewHighscore = false;


        // Without a saved key, HighscoreText keeps the text the scene gives it. HighScoreUpdate
        // parses it every frame, so it must hold an integer such as 0.
        if (PlayerPrefs.HasKey("SavedScore"))
        { // Si tenemos un valor de puntos guardado de antes lo mostramos al iniciar, si no esta el valor lo tiene que guardar antes
            HighscoreText.GetComponent<Text>().text = PlayerPrefs.GetInt("SavedScore").ToString();
        }

        
        // With the centre near the origin, 11 units out lies beyond the ±5 box that DotEnemy uses
        // to pick a heading. Each dot therefore travels inward along the grid row or column it is
        // lined up with.
        int r = 11; // r es la distancia desde el centro a la posicion donde se spmawnea
        // The array is filled only here, after the spawn invokes are scheduled. The first
        // SpawnBlack runs from the invoke queue, not inside Start, so the array is ready by then.
        positionsBlackSpawn = new Vector2[] {
            // 12 posibles posiciones para el spawneo de puntos negros
            // al rededor del centro
            new Vector2(startPosition.x,             startPosition.y + r ),
            new Vector2(startPosition.x + horizontalValue,             startPosition.y + r ),
            new Vector2(startPosition.x - horizontalValue,             startPosition.y + r ),
            new Vector2(startPosition.x + r,             startPosition.y + verticalValue ),
            new Vector2(startPosition.x + r,             startPosition.y  ),
            new Vector2(startPosition.x + r,             startPosition.y - verticalValue ),
            new Vector2(startPosition.x,             startPosition.y - r ),
            new Vector2(startPosition.x + horizontalValue,             startPosition.y - r ),
            new Vector2(startPosition.x - horizontalValue,             startPosition.y - r ),
            new Vector2(startPosition.x - r,             startPosition.y - verticalValue ),
            new Vector2(startPosition.x - r,             startPosition.y  ),
            new Vector2(startPosition.x - r,             startPosition.y + verticalValue )
        };

    }



	
	// Update is called once per frame
	void Update () {
        // Se actualiza el puntaje mas alto
        HighScoreUpdate(); // Se compara con el nuevo puntaje y si es mas grande reemplaza el valor





        // Touch input sets these to -1, 0 or +1 only on the frame a swipe ends; otherwise they
        // stay 0.
        int horizontal = 0; // variable que almacena la direccion horizontal
        int vertical = 0; // variable que almacena la direccion vertical


       
            // Controles tactiles (Esto funciona para todo lo que sea escritorio, pero los swipe no funcionan en escritorio a menos que se simulen los toques)
            if (controlsON && Input.touchCount > 0)
            {
                //Store the first touch detected.
                Touch myTouch = Input.touches[0];

                //Check if the phase of that touch equals Began
                if (myTouch.phase == TouchPhase.Began)
                {
                    //If so, set touchOrigin to the position of that touch
                    touchOrigin = myTouch.position;
                }

                //If the touch phase is not Began, and instead is equal to Ended and the x of touchOrigin is greater or equal to zero:
                else if (myTouch.phase == TouchPhase.Ended && touchOrigin.x >= 0)
                {
                    //Set touchEnd to equal the position of this touch
                    Vector2 touchEnd = myTouch.position;

                    //Calculate the difference between the beginning and end of the touch on the x axis.
                    float x = touchEnd.x - touchOrigin.x;

                    //Calculate the difference between the beginning and end of the touch on the y axis.
                    float y = touchEnd.y - touchOrigin.y;

                    //Set touchOrigin.x to -1 so that our else if statement will evaluate false and not repeat immediately.
                    touchOrigin.x = -1;

                    //Check if the difference along the x axis is greater than the difference along the y axis.
                    if (Mathf.Abs(x) > Mathf.Abs(y))
                    {
                        // The larger axis of the drag wins, and equal magnitudes count as
                        // vertical. For example, a drag of x 120, y -40 pixels gives horizontal
                        // +1.
                        horizontal = x > 0 ? 1 : -1; // Se almacena el valor en la variable
                        horizontalT = x > 0 ? 1 : -1; // Y guardamos la direccion horizontal para mover en ese sentido
                    }
                    else
                    {
                        vertical = y > 0 ? 1 : -1; // Y guardamos la direccion vertical para mover en ese sentido
                        verticalT = y > 0 ? 1 : -1;
                    }

                }



                // Movimiento y restricciones

                if (vertical == 1)
                {
                    // Bounds come from startPosition, not from stored cells: moving up is allowed
                    // only from the middle or bottom row. Each step is one world unit, tweened
                    // over 0.1 s, and these touch moves run only while a touch is present.
                    if (transform.position.y <= startPosition.y) // Siempre que no estemos en la parte de arriba del mapa
                    {
                        transform.DOMoveY(transform.position.y + 1, .1f);
                        playerAudioSource.PlayOneShot(moveSound, 1);
                    }
                }
                if (vertical == -1)
                {
                    if (transform.position.y >= startPosition.y) // Siempre que no estemos en la parte de abajo del mapa
                    {
                        transform.DOMoveY(transform.position.y - 1, .1f);
                        playerAudioSource.PlayOneShot(moveSound, 1);
                    }
                }
                if (horizontal == 1)
                {
                    // The same rule applies on x: right only from the middle or left column, left
                    // only from the middle or right column.
                    if (transform.position.x <= startPosition.x)// Siempre que no estemos en la parte de derecha del mapa
                    {
                        transform.DOMoveX(transform.position.x + 1, .1f);
                        playerAudioSource.PlayOneShot(moveSound, 1);
                    }
                }
                if (horizontal == -1)
                {
                    if (transform.position.x >= startPosition.x) // Siempre que no estemos en la parte de izquierda del mapa
                    {
                        transform.DOMoveX(transform.position.x - 1, .1f);
                        playerAudioSource.PlayOneShot(moveSound, 1);
                    }
                }




            }



        //Controles por Input Teclado, funciona en teclado y controlos que emulen las teclas al presionar
        if (this.controlsON)
        {
            if (Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("Horizontal") == 0)
            {
                this.axisRelised = true;
            }

            // Each successful move clears axisRelised. Because the later checks still run in the
            // same frame, a vertical and a horizontal move can both fire if both axes are held.
            if (this.axisRelised)
            {
                if (Input.GetAxisRaw("Vertical") == 1) // Si presionamos la flecha arriba y es menor que Startposition.y (no estamos el la parte mas alta del mapa) nos movemos hacia arriba
                {
                    if (transform.position.y <= startPosition.y)
                    {
                        transform.DOMoveY(transform.position.y + 1, .1f);
                        this.axisRelised = false;
                        playerAudioSource.PlayOneShot(moveSound, 1);
                    }
                }
                if (Input.GetAxisRaw("Vertical") == -1) // Si presionamos la flecha abajo y es  mayor que Startposition.y (no estamos el la parte mas baja del mapa) nos movemos hacia abajo
                {
                    if (transform.position.y >= startPosition.y)
                    {
                        transform.DOMoveY(transform.position.y - 1, .1f);
                        this.axisRelised = false;
                        playerAudioSource.PlayOneShot(moveSound, 1);
                    }
                }
                if (Input.GetAxisRaw("Horizontal") == 1) // Si presionamos la flecha derecha y es menor que Startposition.x (no estamos el la parte mas derecha del mapa) nos movemos hacia a derecha
                {
                    if (transform.position.x <= startPosition.x)
                    {
                        transform.DOMoveX(transform.position.x + 1, .1f);
                        this.axisRelised = false;
                        playerAudioSource.PlayOneShot(moveSound, 1);
                    }
                }
                if (Input.GetAxisRaw("Horizontal") == -1) // Si presionamos la flecha izquierda y es mayor que Startposition.x (no estamos el la parte mas izquierda del mapa) nos movemos hacia a izquierda
                {
                    if (transform.position.x >= startPosition.x)
                    {
                        transform.DOMoveX(transform.position.x - 1, .1f);
                        this.axisRelised = false;
                        playerAudioSource.PlayOneShot(moveSound, 1);
                    }
                }
            }

        }

        
        


    }

    // Funciones que se invocan al principio o llaman despues de cierto tiempo

    void SpawnBlack()
    {
        // Instancia el prefab de puntos negros en una las 12 posibles
        Vector2 randomPos = positionsBlackSpawn[Random.Range(0, positionsBlackSpawn.Length)]; // Toma una de las 12 y la elige de forma aleatoria
        // Each call picks one of the twelve points uniformly and spawns one dot. Calls repeat
        // every BlackSpawnRate seconds of scaled time.
        Instantiate(blackDotPrefab, randomPos, Quaternion.identity);
    }
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so i and j are each -1, 0 or 1. That gives
    /// the nine cells of the grid, corners and centre included, with the offsets scaled by the
    /// stored distances.
    /// </summary>
    void SpawnBlue()
    {
        // Instancia el prefab de puntos azules, la posicion se elige de forma aleatoria siendo la derecha, izquierda, arriba o abajo
        int i = Random.Range(-1, 2);
        int j = Random.Range(-1, 2);
        Vector2 randomPos = new Vector2(startPosition.x + i * horizontalValue, startPosition.y + j * verticalValue);

        // Exact float positions are compared. When the draw lands on the player's position, the
        // method calls itself and draws again, and each retry has a 1 in 9 chance of repeating.
        if (randomPos != new Vector2(transform.position.x, transform.position.y))
        {
            // Una vez obtenida la posicion instancia el prefab en esa posicion
            Instantiate(blueDotPrefab, randomPos, Quaternion.identity);
        } else
        {
            // Si la posicion obtenida es la misma donde esta el jugador, vuele a probar
            SpawnBlue();
        }
    }





    // Funciones llamadas por nuestros colliders y triggers

    void OnTriggerEnter2D(Collider2D whatHited) // una de las funciones que pregunta si entraga el trigger de quien se controla
    {
        if (whatHited.CompareTag("Point")) // Si el tag de lo que choco es "Point"
        {
            // Because ScoreText is the only store of the score, it must always hold a valid
            // integer or int.Parse throws; a score of 7 becomes 8 here.
            string myscore = ScoreText.GetComponent<Text>().text; // guarda el valor del puntaje actual en una variable
            int myscoreAdd = int.Parse(myscore); // y la convierte a entero
            myscoreAdd++; // la incrementa
            ScoreText.GetComponent<Text>().text = myscoreAdd.ToString(); // la resetea a valor texto


            playerAudioSource.PlayOneShot(ScoreupSound, 1); // reproduce sonido de puntos
            Instantiate(plusOnePrefab, whatHited.transform.position, Quaternion.identity); // spawnea el efecto de puntos

            Destroy(whatHited.gameObject); // Destruye el objeto con el que choco, vea puntos

            // A zero-delay Invoke runs SpawnBlue from the invoke queue, outside this handler.
            Invoke("SpawnBlue", 0); // Como ya no hay azules ahora, spawnea otro punto azul
            
            

        }
        if (whatHited.CompareTag("Black") && !isGameOver) // Si choca con un punto negro (o si no es game over [si no se perdio])
        {
            isGameOver = true;
            // Only a score that HighScoreUpdate has already seen exceed the shown best is written
            // to SavedScore.
            if (NewHighscore)
            { // Si tenemos un nuevo puntaje lo guardamos
                PlayerPrefs.SetInt("SavedScore", int.Parse(ScoreText.GetComponent<Text>().text));
            }
            // Clearing controlsON stops both touch and keyboard movement, while spawning keeps
            // going.
            controlsON = false;

            gameOver.SetActive(true); // Activa el panel de gameover
            
            int finalScore = int.Parse(ScoreText.GetComponent<Text>().text);
            Debug.Log("puntos antes" + finalScore);
            GameOverScoreText.GetComponent<Text>().text = ScoreText.GetComponent<Text>().text; // muestra el puntaje en el panel
            GameOverCoinsText.GetComponent<Text>().text = ScoreText.GetComponent<Text>().text; // muestra monedas en el panel
            if (GameData.instance != null)
            {
                Debug.Log("puntos despues" + finalScore);
                // A score of 0 adds no coins, but AddHappiness is still called with 0. With no
                // GameData instance, nothing is paid out.
                if ( finalScore > 0 )
                {
                    GameData.instance.AddCoins( finalScore );
                }
                GameData.instance.pet.AddHappiness( finalScore );

            }
        }

    }


    /// <summary>
    /// Submits the larger of the saved best and the current score, e.g. a saved 12 and a current 9
    /// submits 12. A UnionLeadBoardManager must be on the same object.
    /// </summary>
    public void SubmitAndShowLeaderboard()
    {
        int scoreToSubmit = int.Parse(ScoreText.GetComponent<Text>().text); // Guarda en una variable el puntaje

        if (PlayerPrefs.GetInt("SavedScore", 0) > int.Parse(ScoreText.GetComponent<Text>().text))
        { // Si el puntaje guardado es mayor, se envia ese
            scoreToSubmit = PlayerPrefs.GetInt("SavedScore", 0);
        }


        GetComponent<UnionLeadBoardManager>().InitializeLeaderBoardAndSubmitScore(scoreToSubmit); // se conecta a la funcion del script UnionLeadBoardManager
    }




    /// <summary>
    /// Runs every frame from Update. It parses both texts and, when the score is higher, shows it
    /// as the best and sets NewHighscore, which only Start and RestartButton clear.
    /// </summary>
    void HighScoreUpdate()
    {
        int highscore = int.Parse(HighscoreText.GetComponent<Text>().text);
        int score = int.Parse(ScoreText.GetComponent<Text>().text);
        if (score > highscore)
        {
            HighscoreText.GetComponent<Text>().text = score.ToString();
            NewHighscore = true;
        }
    }

    // Funciones de Botones (en caso de que el juego los tenga)

    public void RestartButton()
    {
        NewHighscore = false;
        // timeScale is a global that survives scene loads and PauseButton may have left it at 0,
        // so it is restored before the scene at build index 0 is reloaded.
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Toggles pause. A timeScale of 0 freezes scaled time, which halts the spawn invokes and the
    /// DOTween moves, and controlsON is cleared so that no input is read.
    /// </summary>
    public void PauseButton()
    {
        if (pause)
        {
            Time.timeScale = 1;
            pause = false;
            controlsON = !isGameOver;
        }
        else
        {
            Time.timeScale = 0;
            pause = true;
            controlsON = false;
        }
    }

}
