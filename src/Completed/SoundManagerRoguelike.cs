/*
 * Plays the grid game's sounds. Effects go through efxSource, and RandomizeSfx picks one of its
 * clips and a pitch between lowPitchRange and highPitchRange. The music has its own source, so a
 * game over can stop it.
 */
using UnityEngine;

namespace Completed
{
	public class SoundManagerRoguelike : MonoBehaviour
	{
		public AudioSource efxSource;
		public AudioSource musicSource;
		public float lowPitchRange = .95f;
		public float highPitchRange = 1.05f;

		public void PlaySingle (AudioClip clip)
		{
			efxSource.clip = clip;
			efxSource.Play ();
		}

		public void RandomizeSfx (params AudioClip[] clips)
		{
			AudioClip clip = clips[Random.Range (0, clips.Length)];

			efxSource.pitch = Random.Range (lowPitchRange, highPitchRange);

			PlaySingle (clip);
		}
	}
}
