/*
 * Copies the shared GameData pet and coin values into the interface texts, slider and alert
 * objects whenever RefreshData is called, and runs a short level-bar bonus display. Nothing
 * updates per frame, so callers such as GameData's resume path and InterfaceAnimation call
 * RefreshData after values change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InterfaceUpdateData : MonoBehaviour {

    public Text hungerPercent;
    public Text energyPercent;
    public Text healthPercent;
    public Text happinessPercent;
    public Text weightValue;
    public Text witnessValue;
    public Text coinsValue;
    public Text levelText;
    public Slider levelBar;
    public Text nameValue;
    public Text actualVersion;
    public GameObject weightAlert;
    public GameObject witnessAlert;
    public GameObject sickAlert;
    public GameObject levelBarIncrease;
    public Text levelScoreUpdate;

    GameData _gamedata;
    
	// Use this for initialization
	void Start () {
        _gamedata = GameData.instance;
        actualVersion.text = GameData.instance.version;
    }

	// Update is called once per frame
	void Update () {

	}
	
    public void LevelBarIncreace()
    {
        
        // With 7 living witnesses the bonus is 0.7, which is added to levelBar and shown as "+0.7"
        // for two seconds; the slider itself changes only on the next RefreshData.
        float bonusPoints = _gamedata.pet.witnessAliveCounter * 0.1f;

        _gamedata.pet.levelBar += bonusPoints;

        levelScoreUpdate.text = "+" + bonusPoints.ToString();

        levelBarIncrease.SetActive(true);
        StartCoroutine("LevelBarIncreaceCoroutine");



    }


    public IEnumerator LevelBarIncreaceCoroutine()
    {

        yield return new WaitForSeconds(2);

        levelBarIncrease.SetActive(false);

    }



    public void RefreshData()
    {
        // GameData.instance is re-read here because this can run before Start, as when
        // GameStartSetup activates the interface and refreshes it in the same call.
        _gamedata = GameData.instance;
        if (_gamedata != null)
        {
            hungerPercent.text = _gamedata.pet.hungerBar.ToString() + "%";
            energyPercent.text = _gamedata.pet.energyBar.ToString() + "%";
            healthPercent.text = _gamedata.pet.healthBar.ToString() + "%";
            happinessPercent.text = _gamedata.pet.happinessBar.ToString() + "%";
            weightValue.text = _gamedata.pet.weight.ToString();
            witnessValue.text = _gamedata.pet.witnessAliveCounter.ToString();
            coinsValue.text = _gamedata.coins.ToString();
            nameValue.text = _gamedata.pet.namePet;
            // Level 12, for example, shows as "L12".
            levelText.text = "L" + _gamedata.pet.level.ToString();
            levelBar.value = _gamedata.pet.levelBar;
            
           

            // Fewer than 6 living witnesses shows the alert and 6 or more hides it; for integers
            // the two tests cover every count.
            if (_gamedata.pet.witnessAliveCounter < 6 && !witnessAlert.activeSelf)
            {
                witnessAlert.SetActive(true);            
            }

            else if (_gamedata.pet.witnessAliveCounter > 5 && witnessAlert.activeSelf)
            {
                witnessAlert.SetActive(false);
            }

            // weightAlert and sick are 1/0 flags; any other value leaves the alert objects
            // unchanged.
            if (_gamedata.pet.weightAlert == 1 && !weightAlert.activeSelf)
            {
                weightAlert.SetActive(true);
            }

            else if (_gamedata.pet.weightAlert == 0 && weightAlert.activeSelf)
            {
                weightAlert.SetActive(false);
            }

            if (_gamedata.pet.sick == 1 && !sickAlert.activeSelf)
            {
                sickAlert.SetActive(true);
            }

            else if (_gamedata.pet.sick == 0 && sickAlert.activeSelf)
            {
                sickAlert.SetActive(false);
            }

        }

    }
}
