/*
 * Supports the hatching sequence. It plays blink and breath clips on the object's AudioSource, and
 * StarLiving hands over to the live pet by re-enabling the interface, starting the pet, loading
 * its model and destroying the hatch object.
 */
using UnityEngine;

public class PetBorn : MonoBehaviour
{

	AudioSource source;
	public AudioClip blinkSound;
	public AudioClip breathSound;
	
	void Awake()
	{
		source = GetComponent<AudioSource>();
	}
	public void PlayBlinkSound()
	{
		source.PlayOneShot(blinkSound);
	}
	public void PlayBreathSound()
	{
		source.PlayOneShot(breathSound);
		
	}
	
	public void StarLiving()
	{
		GameObject.Find("MainGameControl").GetComponent<GameStartSetup>().EnableInterface();
		GameData.instance.pet.StartLiving();
		GameObject.Find("PetControl").GetComponent<PetControl> ().LoadPetInit ();
		Destroy(transform.parent.gameObject);
		
	}
}
