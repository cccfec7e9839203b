/*
 * On entering the scene, either opens the start panel with a default pet for a first run, or shows
 * and refreshes the interface for a returning player. In both cases it then applies the saved
 * sound setting to the global listener volume.
 */
using UnityEngine;

public class GameStartSetup : MonoBehaviour {

    public GameObject StartPanel;
    public GameObject Interface;
    public GameObject BlockInterface;
    Pet _pet;

	// Use this for initialization
	void Start () {


        _pet = GameData.instance.pet;
        GameData.instance.inMiniMode = false;

        if (GameData.instance.isFirstTime)
        {
            StartPanel.SetActive(true);      
            SetDefaultValues();
           
        }

        else
        {
            StartInterface();
        }


        // A missing "areSoundsOn" key counts as on.
        if (PlayerPrefs.GetInt("areSoundsOn", 1) == 1)        
            AudioListener.volume = 1;

        else
            AudioListener.volume = 0;
      


	}

    public void SetDefaultValues()
    {
        _pet.hungerBar = 10;
        _pet.energyBar = 80;
        _pet.healthBar = 50;
        _pet.happinessBar = 10;
        _pet.poopOnScreen = 1;
        _pet.stinkOnScreen = 1;
        _pet.stage = Pet.enStage.Infancy;
        _pet.state = Pet.enState.none;
        // The last assignment wins, so the pet's state ends up as idle.
        _pet.state = Pet.enState.idle;        
        _pet.age = 0;
        _pet.weight = 45f;
        _pet.namePet = "CTHULHU";
        _pet.sick = 0;
        _pet.weightAlert = 0;
        _pet.witnessAlert = 0;
        _pet.level = 0;
        _pet.levelBar = 0f;
        _pet.ageTimeCounter = 0;     
        GameData.instance.AddCoins(1000);

        // The witnesses are reset before the alive count is recomputed from them.
        _pet.RestartWitness();
        _pet.UpdateWitnessAliveCounter();


    }

    public void StartInterface()
    {
       Interface.SetActive(true);
       Interface.GetComponent<InterfaceUpdateData>().RefreshData();
    }

    public void EnableInterface()
    {
        // EnableInterface and DisableInterface do nothing but hide and show BlockInterface.
        BlockInterface.SetActive(false);
    }

    public void DisableInterface()
    {
        BlockInterface.SetActive(true);
    }

}
