/*
 * Moves the hero across the fallen stick and decides the result. Rotator calls Go once the stick
 * lies flat. The hero then tweens right by the stick's length plus goOffset, and AliveCheck tests
 * whether it stopped inside the next stand's horizontal span. A landing scores a point, resets the
 * hero, stick and pivot, shifts the stands and allows growth again. A miss ends the run, tips the
 * stick further and drops the hero, then shows the result panel.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerController : MonoBehaviour {
    public Rotator rotator;
    public StickController stick;
    public StandSpawner standSpawner;
    public GameUI gameUI;

    Vector3 originalPos;
    Animator animator;
    /// <summary>
    /// Starts at 0.3 to place the hero left of the pivot, then Start replaces it with the
    /// horizontal distance between the stick and the hero.
    /// </summary>
    float goOffset = 0.3f;
	// Use this for initialization
	void Start () {
        transform.position = new Vector3(rotator.transform.position.x - goOffset, transform.position.y, transform.position.z);
        goOffset = Mathf.Abs(stick.transform.position.x - transform.position.x);
        originalPos = transform.position;
        animator = GetComponent<Animator>();
    }

    public void Go ()
    {
        animator.SetBool("go", true);

        // The length in world units is the collider height times the y scale; for example, 1 × 2.5
        // = 2.5.
        float stickLength = stick.GetComponent<BoxCollider2D>().size.y * stick.transform.localScale.y;

        // For example, starting at x -3 with a length of 2.5 and an offset of 0.3, the hero walks
        // to -0.2.
        float toX = transform.position.x + stickLength + goOffset;
        transform.DOMoveX(toX, 1f).OnComplete(AliveCheck);
    }

    void Fall ()
    {
        Singleton<SoundManager>.GetInstance().MakeFallSound();

        // The hero drops by half the view height, which takes it off the bottom of the screen.
        float toY = transform.position.y - Camera.main.orthographicSize;
        transform.DOMoveY(toY, 0.5f).OnComplete(GameOver);
    }

    void GameOver ()
    {
        Singleton<SoundManager>.GetInstance().MakeDeadSound();
        gameUI.GameOver();
    }

    void Reset ()
    {
        // This goes back to the position saved in Start.
        transform.DOMove(originalPos, 0.5f);
    }

    void AliveCheck ()
    {
        animator.SetBool("go", false);
        GameObject nStand = standSpawner.nextStand;
        // The whole collider size is multiplied by the x scale, but only the x part is used.
        Vector2 standSize = nStand.GetComponent<BoxCollider2D>().size * nStand.transform.localScale.x;

        float neareastX = nStand.transform.position.x - standSize.x / 2;
        float farthestX = nStand.transform.position.x + standSize.x / 2;

        // The test uses strict inequality, so stopping exactly on an edge counts as a miss; for
        // example, a stand at 2 that is 1.2 wide accepts x values between 1.4 and 2.6.
        if (transform.position.x > neareastX && transform.position.x < farthestX)
        {
            Singleton<SoundManager>.GetInstance().MakeScoreSound();
            Singleton<GameManager>.GetInstance().Score();
            
            Reset();
            stick.Reset();
            rotator.Reset();

            standSpawner.MoveStands();
            
            Singleton<GameManager>.GetInstance().isGrowable = true;
        }
        else
        {
			//If the player did not make the jump the game is over.
            Singleton<GameManager>.GetInstance().GameOver();

            rotator.Fall();
            Fall();
        }
    }
}
