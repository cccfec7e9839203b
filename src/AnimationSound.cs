/*
 * Plays one of several fixed clips once on the AudioSource found on the same GameObject in Awake.
 * Each public method takes no arguments, so it can be bound to animation or UI events, and the
 * sounds may overlap.
 */
using UnityEngine;

public class AnimationSound : MonoBehaviour {

	AudioSource source;
	public AudioClip eatSound,screemSound,girlScreamSound,blinkSound,breathSound,bitSound,punchSound,negativeSound;

	void Awake(){
		source = GetComponent<AudioSource> ();
	}

	public void PlayEatSound(){
		source.PlayOneShot (eatSound);
	}

	public void PlayBlinkSound(){
		source.PlayOneShot (blinkSound);
	}

	public void PlayBitSound(){
		source.PlayOneShot (bitSound);
	}

	public void PlayPunchSound(){
		source.PlayOneShot (punchSound);
	}

	public void PlayBreathSound(){
		source.PlayOneShot (breathSound);
	}

	public void PlayScreemSound(){
		source.PlayOneShot (screemSound);
	}

	public void PlayFemaleScream(){
		source.PlayOneShot (girlScreamSound);
	}

	public void PlayNegativeSound(){
		source.PlayOneShot (negativeSound);
	}
}
