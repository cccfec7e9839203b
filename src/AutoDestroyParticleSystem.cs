/*
 * Destroys its GameObject, and also the parent when DestroyParent is set, on the first Update in
 * which the particle system is not playing.
 */
using UnityEngine;

/// <summary>
/// Auto destroy particle system.
/// </summary>
public class AutoDestroyParticleSystem : MonoBehaviour {

	ParticleSystem _particleSystem;

	public bool DestroyParent;

	public void Start () {
		this._particleSystem = GetComponent<ParticleSystem> ();
	}

	public void Update () {
		if(true == this._particleSystem.isPlaying) return;

		if (null != this.transform.parent && this.DestroyParent)
		{
			Destroy (this.transform.parent.gameObject);
		}

		Destroy(gameObject);
	}
}
