/*
 * Destroys its GameObject DestroyInSeconds after Start. The wait uses scaled time, so a timeScale
 * of 0 stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyGameObjectInSeconds : MonoBehaviour {

	public int DestroyInSeconds;

	void Start () {
		StartCoroutine ("DestroyGameObject");
	}

	public IEnumerator DestroyGameObject(){
		yield return new WaitForSeconds (DestroyInSeconds);

		Destroy (this.gameObject);
	}


}
