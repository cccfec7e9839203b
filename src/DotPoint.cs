/*
 * Spins the object about its z axis at 50 degrees per second.
 */
using UnityEngine;

public class DotPoint : MonoBehaviour {

	// Update is called once per frame
	void Update () {

        transform.Rotate(0, 0, 50 * Time.deltaTime);

    }
}
