/*
 * All stick-game sounds share one AudioSource. Each Make method swaps the clip and plays it, so a
 * new sound cuts off the one that was playing. The grow sound loops until StopGrowSound is called.
 * Sound is switched on and off by changing the volume, and that state is copied into
 * GameManager.soundOn.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager> {
	
    public AudioClip clickSound;
    public AudioClip gameOverSound;
    public AudioClip fallSound;
    public AudioClip deadSound;
    public AudioClip scoreSound;
    public AudioClip growSound;
    public AudioClip landingSound;
    public AudioSource mySources;

    public void EnableSound()
    {
        MakeClickSound();
        mySources.volume = 1;
        Singleton<GameManager>.GetInstance().soundOn = true;
    }

    public void DisableSound()
    {
        mySources.volume = 0;
        Singleton<GameManager>.GetInstance().soundOn = false;
    }

    public void MakeClickSound()
    {
        mySources.clip = clickSound;
        MakeSound();
    }

    public void MakeGameOverSound()
    {
        mySources.clip = gameOverSound;
        MakeSound();
    }

    public void MakeFallSound()
    {
        mySources.clip = fallSound;
        MakeSound();
    }

    public void MakeDeadSound()
    {
        mySources.clip = deadSound;
        MakeSound();
    }

    public void MakeScoreSound()
    {
        mySources.clip = scoreSound;
        MakeSound();
    }

    public void MakeLandingSound()
    {
        mySources.clip = landingSound;
        MakeSound();
    }

    public void MakeGrowSound()
    {
        mySources.clip = growSound;
        // Looping is switched on only for growth, and StopGrowSound turns it off again so later
        // one-shot sounds do not repeat.
        mySources.loop = true;
        mySources.Play();
    }

    public void StopGrowSound()
    {
        StopSound();
        mySources.loop = false;
    }

    private void MakeSound()
    {
        mySources.Play();
    }

    private void StopSound()
    {
        mySources.Stop();
    }

}
