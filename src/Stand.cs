/*
 * Moves one platform with horizontal tweens, using a screen width taken from the camera.
 * MoveToStart slides the next stand so that its right edge meets the Rotator pivot, or, if no
 * Rotator is found, so that its left edge meets the screen's left edge. MoveToDestroy slides the
 * stand to -screenWidth and then destroys it. MoveDistance moves the stand one screen width left
 * and destroys it only if it ends up beyond -screenWidth.
 */
using UnityEngine;
using DG.Tweening;

public class Stand : MonoBehaviour {
    float screenWidth;

	// Use this for initialization
	void Start () {
        // Full view width: for example, an orthographicSize of 5 and an aspect of 0.5625 give
        // 5.625.
        screenWidth = 2f * Camera.main.aspect * Camera.main.orthographicSize;
    }

    public void Reset ()
    {
        float fromX = -screenWidth + (GetComponent<BoxCollider2D>().size.x * transform.localScale.x / 2);

        transform.position = new Vector3(fromX, transform.position.y, transform.position.z);
    }

    public void MoveToStart()
    {
        float toX = -screenWidth / 2 + (GetComponent<BoxCollider2D>().size.x * transform.localScale.x / 2);

        GameObject goStick = GameObject.Find("Rotator");

		if (goStick != null) {
		
			// Subtracting half the scaled width lines the stand's right edge up with the pivot, so
			// the stick grows from that edge.
			toX = goStick.transform.position.x - GetComponent<BoxCollider2D> ().size.x * transform.localScale.x / 2;

		}

        transform.DOMoveX(toX, 0.5f);
    }

    public void MoveToDestroy ()
    {
        transform.DOMoveX(-screenWidth, 0.5f).OnComplete(OnDestroy);
    }

    public void MoveDistance (float distance)
    {
        transform.DOMoveX(transform.position.x - screenWidth, 0.5f).OnComplete(CheckDestroy);
    }

    void OnDestroy()
    {
        Destroy(gameObject);
    }

    void CheckDestroy()
    {
        if(transform.position.x < -screenWidth)
        {
            Destroy(gameObject);
        }
    }
}
