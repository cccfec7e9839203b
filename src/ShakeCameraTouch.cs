/*
 * Shakes the main camera while shakeTime is positive, moving x and y by a random offset of up to
 * shakeAmount each frame. When the time runs out it snaps back to the start position and disables
 * itself.
 */
using UnityEngine;

public class ShakeCameraTouch : MonoBehaviour
{
	public float shakeTime;
	public float shakeAmount;
	GameObject MainCamera;
	float x;
	float y;
	float z;
	void Start () {
		MainCamera = GameObject.FindGameObjectWithTag("MainCamera");	
		x = MainCamera.transform.localPosition.x;
		y = MainCamera.transform.localPosition.y;
		z = MainCamera.transform.localPosition.z;


	}
	
	// Update is called once per frame
	void Update () {
		if(shakeTime > 0)
		{
			// Offsets build up from the current position rather than the rest position, and z
			// stays fixed.
			Vector3 tempPoss = MainCamera.transform.localPosition + Random.insideUnitSphere * shakeAmount;
			MainCamera.transform.localPosition = new Vector3(tempPoss.x,tempPoss.y,z);
			shakeTime -= Time.deltaTime;
		}
		else
		{				
			// Restores the position captured in Start, which undoes the drift.
			MainCamera.transform.localPosition = new Vector3(x,y,z);
			shakeTime = 0;
			this.enabled = false;
		}
	}

	public void Shake()
	{
		
	}
		

}
