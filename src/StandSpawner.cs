using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps three stands: the current one under the hero, the next one as the target, and a pending
/// one a screen width further right. Start places the current stand at -screenWidth/2 and the other
/// two between neareast and farthest, with the pending one shifted by screenWidth. After each
/// landing MoveStands slides all three, passes the roles along and spawns a new pending stand.
/// </summary>
public class StandSpawner : MonoBehaviour {

    public GameObject stand;
    public Transform neareast;
    public Transform farthest;

    public GameObject currentStand;
    public GameObject nextStand;
    public GameObject pendingStand;

    float screenWidth;

    // Use this for initialization
    void Start () {
        screenWidth = 2f * Camera.main.aspect * Camera.main.orthographicSize;

        float fromX = -screenWidth / 2;
        Vector3 pos = new Vector3(fromX, stand.transform.position.y, stand.transform.position.z);
        currentStand = Instantiate(stand, pos, Quaternion.identity);
        currentStand.transform.parent = transform;

        nextStand = SpawnStand(0);
        pendingStand = SpawnStand(screenWidth);
    }

    public GameObject SpawnStand (float distance)
    {
        // The float overload of Random.Range includes both ends; for example, neareast at 0,
        // farthest at 2 and a distance of 5.625 give an x between 5.625 and 7.625.
        float x = Random.Range(neareast.position.x + distance, farthest.position.x + distance);
        Vector3 pos = new Vector3(x, neareast.position.y, neareast.position.z);
        GameObject standGO = Instantiate(stand, pos, Quaternion.identity);
        // Adds between -0.8 and 0.2 to the x scale, so a prefab with a scale of 1 ends up between
        // 0.2 and 1.2 wide.
        standGO.transform.localScale += Random.Range(-0.8f, 0.2f) * Vector3.right;
        standGO.transform.parent = transform;

        return standGO;
    }

    public void MoveStands ()
    {
        currentStand.GetComponent<Stand>().MoveToDestroy();
        nextStand.GetComponent<Stand>().MoveToStart();
        // Moving the pending stand left by one screen width puts it in the same neareast to
        // farthest range where next stands are spawned.
        pendingStand.GetComponent<Stand>().MoveDistance(screenWidth);

        // Roles move along only after the tweens have started, and the new pending stand is again
        // spawned a screen width to the right.
        currentStand = nextStand;
        nextStand = pendingStand;
        pendingStand = SpawnStand(screenWidth);
    }
}
