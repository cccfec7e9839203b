/*
 * Drives the pet's Animator from the shared pet record every frame. Each Update reads the pet's
 * state, flags and mood, and plays the matching animation state by name. Only the pet reference is
 * kept from Start, so changes made by other scripts show up on the next frame.
 */
using UnityEngine;

public class PetAnimatorStatus : MonoBehaviour
{
	public Animator petAnimator;
	private Pet _pet;

	void Start ()
	{
		// This replaces any Animator assigned in the inspector with the one on this GameObject, so
		// this component must sit on the same object as the Animator.
		petAnimator = GetComponent<Animator> ();
		_pet = GameData.instance.pet;
	}

	// Update is called once per frame
	void Update ()
	{
		ControlState ();
	}

	/// <summary>
	/// Picks exactly one clip per frame. For an idle pet, stink outranks sickness and sickness
	/// outranks mood: an idle pet with stinkOnScreen 1 and sick 1 plays stink. Any other state maps
	/// straight to its own clip below.
	/// </summary>
	private void ControlState ()
	{
		if (_pet.state != Pet.enState.touching) {
			if (_pet.state == Pet.enState.idle) {
				if (_pet.stinkOnScreen == 1 && _pet.state != Pet.enState.sleeping) {
					petAnimator.Play ("stink");
					return;
				}

				if (_pet.sick == 1 && _pet.state != Pet.enState.sleeping) {
					petAnimator.Play ("sad");
					return;
				}
				if (_pet.state == Pet.enState.sleeping) {
					petAnimator.Play ("sleep");
					return;
				}
			}
		}
			
		if (_pet.state == Pet.enState.idle) {
			// exited and happy share the happy clip, and any mood not listed here falls back to
			// idle.
			switch (_pet.moodState) {
				case Pet.enMoodState.angry:
					petAnimator.Play ("angry");
					break;
				case Pet.enMoodState.exited:
					petAnimator.Play ("happy");
					break;

				case Pet.enMoodState.happy:
					petAnimator.Play ("happy");
					break;			

				case Pet.enMoodState.sad:
					petAnimator.Play ("sad");	
					break;	

				default:
					petAnimator.Play ("idle");				
					break;
			}
		} else {
			switch (_pet.state) {
				case Pet.enState.sleeping:
					petAnimator.Play ("sleep");
					break;
				case Pet.enState.eating:
					petAnimator.Play ("eat");
					break;		
				case Pet.enState.healing:
					petAnimator.Play ("surprise");
					break;	
				case Pet.enState.cleaning:
					petAnimator.Play ("surprise");	
					break;	
				case Pet.enState.bathing:
					petAnimator.Play ("bath");
					break;
				case Pet.enState.playing:
					petAnimator.Play ("happy");			
					break;	
				case Pet.enState.negativeAnswer:
					petAnimator.Play ("negative");			
					break;				
				case Pet.enState.touching:
					petAnimator.Play ("surprise");
					break;
				default:			
					petAnimator.Play ("idle");			
					break;
			}    
		}  		

}

}
