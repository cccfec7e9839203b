/*
 * Sends a touch on a scene object to PetControl, according to which kind of object this component
 * marks. Every touch first clears the UI action buttons.
 */
using UnityEngine;

public class TouchElements : MonoBehaviour
{
	public PetControl petControl;
	
	public enum enTouchObjects
	{
		cthulhu,
		poop,
		lightLamp,
		screen
	}

	public enTouchObjects touchElements;

	public AudioSource source;
	public AudioClip sound;
	public ButtonUIActions buttonUIActionInInterface;
	public void OnTouchDown()
    {
        buttonUIActionInInterface.ClearAll();
        switch (touchElements)
        {
		case enTouchObjects.cthulhu:

			// The pet reacts only when it is idle or sleeping. A stinky pet is bathed; otherwise
			// it is petted, which adds one happiness.
			if ((petControl.pet.state == Pet.enState.idle)||(petControl.pet.state == Pet.enState.sleeping)) 
			{

				if (petControl.pet.stinkOnScreen == 1) {
					petControl.Bath ();
					GetComponent<ButtonUIActions>().ShowGameObject();
				} else {
					petControl.Touch ();									
				}				
			}
			break;

		case enTouchObjects.poop:
			if (petControl.pet.poopOnScreen == 1) {
				petControl.Clean ();
				GetComponent<ButtonUIActions>().ShowGameObject();
				// When poop is cleaned while the pet sleeps, Sleep is called, and that toggles the
				// pet back to idle.
				if (petControl.pet.state == Pet.enState.sleeping) {
					petControl.Sleep ();
				}
			}
			break;

		case enTouchObjects.lightLamp:
				// The lamp toggles sleep through the same rules as Sleep, so a sick pet refuses.
				if ((petControl.pet.state == Pet.enState.idle)||(petControl.pet.state == Pet.enState.sleeping)) 
				{					
						petControl.Sleep ();
				}
			break;
		case enTouchObjects.screen:
			
			break;
        default:
			break;
		}
	}

}
