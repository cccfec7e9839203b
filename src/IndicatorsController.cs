/*
 * Keeps two indicators in step with the shared pet on every frame. A poop object follows
 * poopOnScreen, and a pair of light objects shows whether the pet is sleeping.
 */
using UnityEngine;

public class IndicatorsController : MonoBehaviour {

    public GameObject lightOn;
    public GameObject lightOff;
    public GameObject poop;

    GameData _gamedata;

	// Use this for initialization
	void Start () {
        _gamedata = GameData.instance;
        checkLight();
    }
	
	// Update is called once per frame
	void Update ()
    {
		// Only the values 1 and 0 change the object; any other value leaves it as it is.
		if (_gamedata.pet.poopOnScreen == 1 && !poop.activeSelf)
        {
            poop.SetActive(true);
        }

        else if (_gamedata.pet.poopOnScreen == 0 && poop.activeSelf)
        {
            poop.SetActive(false);
        }

        checkLight();
	}

    public void checkLight()
    {
        // Exactly one light ends up active, and the activeSelf checks skip redundant SetActive
        // calls.
        if (_gamedata.pet.state == Pet.enState.sleeping && !lightOff.activeSelf)
        {
            lightOff.SetActive(true);
            lightOn.SetActive(false); 
        }

        else if (_gamedata.pet.state != Pet.enState.sleeping && !lightOn.activeSelf)
        {
            lightOff.SetActive(false);
            lightOn.SetActive(true);
        }

      

    }

   
    
}
