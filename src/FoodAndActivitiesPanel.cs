/*
 * Fills an action panel with the stat changes of one modifier from the ModifiersDatabase on
 * PetControl, then picks which confirm button to show. The pet's current state decides whether the
 * action is "not ready", and the player's coins decide whether it can be paid at all. Exactly one
 * of the three confirm buttons ends up active.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FoodAndActivitiesPanel : MonoBehaviour {

  public int idModifier;
  public Text coinCost;
  public Text hungerValue;
  public Text energyValue;
  public Text healthValue;
  public Text happinessValue;
  public Text weightValue;
  private ModifiersDatabase _modifiersDatabase;
  public GameObject ConfirmButton;
  public GameObject ConfirmNegativeButton;
  public GameObject ConfirmNoMoneyButton;
  public GameObject readyText;
  public GameObject notReadyText;
  public int happinessCompareValue = 100;

  public bool checkEnergy;
  public bool checkFood;
  public bool checkHealth;
  public bool checkHappiness;
  // Use this for initialization
  void Start () {
    _modifiersDatabase = GameObject.Find("PetControl").GetComponent<ModifiersDatabase>();

    if (coinCost != null) {
      // Positive values get an explicit "+", negative ones already carry "-" from ToString, and
      // zero shows as "0". For example, 15 becomes "+15" and -20 stays "-20".
      coinCost.text = (_modifiersDatabase.Modifiers[idModifier].coinCost > 0 ? "+" : string.Empty ) 
		+ _modifiersDatabase.Modifiers[idModifier].coinCost.ToString();
    }

    if (hungerValue != null) {
      hungerValue.text = (_modifiersDatabase.Modifiers[idModifier].hungerValue > 0 ? "+" : string.Empty ) 
		+ _modifiersDatabase.Modifiers[idModifier].hungerValue.ToString();
    }

    if (energyValue != null) {
      energyValue.text = (_modifiersDatabase.Modifiers[idModifier].energyValue > 0 ? "+" : string.Empty ) 
		+ _modifiersDatabase.Modifiers[idModifier].energyValue.ToString();
    }

    if (healthValue != null) {
      healthValue.text = (_modifiersDatabase.Modifiers[idModifier].healthValue > 0 ? "+" : string.Empty ) 
		+ _modifiersDatabase.Modifiers[idModifier].healthValue.ToString();
    }

    if (happinessValue != null) {
      happinessValue.text = (_modifiersDatabase.Modifiers[idModifier].happinessValue > 0 ? "+" : string.Empty ) 
		+ _modifiersDatabase.Modifiers[idModifier].happinessValue.ToString();
    }

    if (weightValue != null) {
      weightValue.text = (_modifiersDatabase.Modifiers[idModifier].weightValue > 0 ? "+" : string.Empty ) 
		+ _modifiersDatabase.Modifiers[idModifier].weightValue.ToString();
    }
    bool areNotReady = false;
    // Determines if the not ready actions buttons should be shown.
    if (checkFood && GameData.instance.pet.hungerBar == 100) {
      areNotReady = true;
    }
    // Only an energy cost counts. With energyValue -30 and energyBar 20 the action is not ready,
    // while a positive energyValue never blocks it.
    if (checkEnergy && GameData.instance.pet.energyBar < Math.Abs(_modifiersDatabase.Modifiers[idModifier].energyValue) 
	&& _modifiersDatabase.Modifiers[idModifier].energyValue < 0) {
      areNotReady = true;
    }
    if (checkHealth && GameData.instance.pet.sick == 0) {
      areNotReady = true;
    }
    // Blocks the action while happiness is at or below the threshold, which defaults to 100.
    if (checkHappiness && GameData.instance.pet.happinessBar <= happinessCompareValue) {
      areNotReady = true;
    }

    // All three buttons are switched off first so only the one chosen below stays visible.
    ConfirmNegativeButton.SetActive(false);
    ConfirmButton.SetActive(false);
    ConfirmNoMoneyButton.SetActive(false);

    // Determines if the pet has the coins needed to execute the action.
    if (GameData.instance.coins >= Math.Abs(_modifiersDatabase.Modifiers[idModifier].coinCost)) {
      readyText.SetActive(true);
      if (areNotReady) {
	ConfirmNegativeButton.SetActive(true);
      }
      else 
	ConfirmButton.SetActive(true);
    } else {
      ConfirmNoMoneyButton.SetActive(true);
      notReadyText.SetActive(true);
    }
  }
	
}
