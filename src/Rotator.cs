/*
 * Controls the pivot that holds the stick. Rotate tips it to -90 degrees so the stick lies flat,
 * then plays the landing sound and starts the hero walking. Fall tips it on to -180 degrees after
 * a miss. Reset puts the pivot at the left edge of the view plus half the stand collider's width.
 * isRotating is true while either tween runs.
 */
using UnityEngine;
using DG.Tweening;

public class Rotator : MonoBehaviour {
    public bool isRotating;
    public PlayerController player;
    public GameObject stand;

    void Start()
    {
        Reset();
    }

    public void Reset ()
    {
        // For example, an orthographicSize of 5 and an aspect of 0.5625 give a left edge of
        // -2.8125, and a stand collider 2 wide puts the pivot at -1.8125.
        float fromX = -Camera.main.orthographicSize * Camera.main.aspect + (stand.GetComponent<BoxCollider2D>().size.x/2);

        transform.position = new Vector3(fromX, transform.position.y, transform.position.z);
    }

    public void Rotate ()
    {
        isRotating = true;
        transform.DORotate(new Vector3(0, 0, -90), 0.3f).OnComplete(OnRotateComplete);
    }

    public void Fall ()
    {
        isRotating = true;
        transform.DORotate(new Vector3(0, 0, -180), 0.3f).OnComplete(OnFallComplete);
    }

    private void OnRotateComplete ()
    {
        Singleton<SoundManager>.GetInstance().MakeLandingSound();
        player.Go();
        isRotating = false;
    }
    private void OnFallComplete ()
    {
        isRotating = false;
    }

}
