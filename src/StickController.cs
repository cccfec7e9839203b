using UnityEngine;

/// <summary>
/// Grows the stick upward from zero height while isScaling is set, and hands off to Rotator when
/// growth stops. length is the collider's height at scale 1, so the world length is length times
/// the y scale.
/// </summary>
public class StickController : MonoBehaviour {
    public Rotator rotator;
    public bool isScaling;

    float length;

	// Use this for initialization
	void Start () {
        isScaling = false;
        length = GetComponent<BoxCollider2D>().size.y;
        Reset();
    }
	
	// Update is called once per frame
	void Update () {
	    if(isScaling)
        {
            Scale();
        }
	}

    public void Reset ()
    {
        transform.localScale = new Vector3(1, 0, 1);
    }

    public void ToScale ()
    {
        isScaling = true;
        // The pivot is set upright again first, because the last Rotate or Fall left it at -90 or
        // -180 degrees.
        rotator.transform.eulerAngles = Vector3.zero;
        Reset();
    }

    public void StopScale ()
    {
        isScaling = false;
        Singleton<GameManager>.GetInstance().isGrowable = false;
        rotator.Rotate();
    }

    void Scale ()
    {
        // Growth is 0.2 scale units per second of scaled time; for example, 2 seconds gives 0.4.
        transform.localScale += Vector3.up * 0.2f * Time.deltaTime;
        // The centre sits at half the current length, which keeps the bottom at the pivot; for
        // example, a length of 5 at scale 0.4 puts the centre at y 1.
        transform.localPosition = Vector3.up * (length / 2) * transform.localScale.y;
    }

    
}
