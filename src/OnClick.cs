/*
 * Turns the first touch into stick growth while the game is not over and isGrowable is set. A
 * touch that begins starts the stick growing, and the matching end stops it. isClicked pairs each
 * Began with one Ended, so one press starts and stops growth once.
 */
using UnityEngine;

public class OnClick : MonoBehaviour {
    public StickController stick;
    public Rotator rotator;
    public PlayerController player;
    Transform nextStand;

    bool isClicked = false;

	// Update is called once per frame
	void Update () {
        
        if(!Singleton<GameManager>.GetInstance().isGameOver
            && Singleton<GameManager>.GetInstance().isGrowable && Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Began && !isClicked)
            {
                isClicked = true;
                Singleton<SoundManager>.GetInstance().MakeGrowSound();
                stick.ToScale();
            }
            if (touch.phase == TouchPhase.Ended && isClicked)
            {
                isClicked = false;
                Singleton<SoundManager>.GetInstance().StopGrowSound();
                // StopScale clears isGrowable and tips the stick over, so later touches are
                // ignored until the landing has been checked.
                stick.StopScale();
            }
        }
    }
}
