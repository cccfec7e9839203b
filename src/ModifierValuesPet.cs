/*
 * Applies one modifier entry from the ModifiersDatabase to the global pet and plays the matching
 * PetControl reaction when the object starts. Start may swap the top banner for an interstitial ad
 * and triggers the reaction for ActionType. With autoStart it also launches ApplyCoroutine;
 * otherwise ApplyModifier starts it. The coroutine changes coins and then each pet stat in turn,
 * pausing a second after each stat so the interface animations play one after another.
 */
using UnityEngine;
using System.Collections;

public class ModifierValuesPet : MonoBehaviour {

  // This class holds all the modifiers that its reference (through the idModifier) has.

  public enum enEventAction {eating, playing, negative, injection};
  public int idModifier;
  public int waitToStart;
  public bool autoStart;
  private int _coinCost;
  private int _hungerValue;
  private int _energyValue;
  private int _healthValue;
  private int _happinessValue;
  private int _weightValue;
  private ModifiersDatabase _modifiersDatabase;
  public enEventAction ActionType;
  private AdsManager adsManager;


  // If it is not the first time on the game and the ads were not removed, the top banner is hidden and the interstitial is shown.
  void Start() {
    // Skipped on the first game session and after ads were removed; adsManager is only set inside
    // this branch.
    if (GameObject.Find("AdsManager") != null && GameObject.Find("AdsManager").GetComponent<AdsManager>() != null && !GameData.instance.isFirstTime && !GameData.instance.removeAdsWasPurchased) {
      adsManager = GameObject.Find("AdsManager").GetComponent<AdsManager>();
      adsManager.TopBanner.HideBanner();
      adsManager.InterstitialBanner.ShowBanner();
    }
    _modifiersDatabase = GameObject.Find("PetControl").GetComponent<ModifiersDatabase>();
    if (autoStart) {
      // Started by name, the same way ApplyModifier starts it.
      StartCoroutine("ApplyCoroutine");
    }
    switch (ActionType) {
    case enEventAction.eating:
      GameObject.Find("PetControl").GetComponent<PetControl>().Eating();
      break;
    case enEventAction.playing:
      GameObject.Find("PetControl").GetComponent<PetControl>().Playing();
      break;
    case enEventAction.negative:
      GameObject.Find("PetControl").GetComponent<PetControl>().Negative();
      break;
    case enEventAction.injection:
      GameObject.Find("PetControl").GetComponent<PetControl>().Healing();
      // An injection clears the sickness flag at once, before any modifier values are applied.
      GameData.instance.pet.sick = 0;
      break;
    }
  }

  public IEnumerator ApplyCoroutine() {
    _modifiersDatabase = GameObject.Find("PetControl").GetComponent<ModifiersDatabase>();
    // The values are copied when the coroutine begins, so database changes during the wait below
    // do not affect this run.
    _coinCost = _modifiersDatabase.Modifiers[idModifier].coinCost;
    _hungerValue = _modifiersDatabase.Modifiers[idModifier].hungerValue;
    _energyValue = _modifiersDatabase.Modifiers[idModifier].energyValue;
    _healthValue = _modifiersDatabase.Modifiers[idModifier].healthValue;
    _happinessValue = _modifiersDatabase.Modifiers[idModifier].happinessValue;
    _weightValue = _modifiersDatabase.Modifiers[idModifier].weightValue;
    // Wait a determined time.
    if (waitToStart >= 0) {
      yield return new WaitForSeconds(waitToStart);
    }
    // Depending of the value the Add methods will increase or decrease the value.
    if (_coinCost != 0) {
      GameData.instance.AddCoins(_coinCost);
    }
    if (_hungerValue != 0) {
      GameData.instance.pet.AddHunger(_hungerValue);
      GameObject.Find("Interface").GetComponent<InterfaceAnimation>().IncreaseFood();
      yield return new WaitForSeconds(1f);
    }
    if (_energyValue != 0) {
      GameData.instance.pet.AddEnergy(_energyValue);
      GameObject.Find("Interface").GetComponent<InterfaceAnimation>().IncreaseEnergy();
      yield return new WaitForSeconds(1f);
    }
    if (_healthValue != 0) {
      GameData.instance.pet.AddHealth(_healthValue);
      GameObject.Find("Interface").GetComponent<InterfaceAnimation>().IncreaseHealth();
      yield return new WaitForSeconds(1f);
    }
    if (_happinessValue != 0) {
      GameData.instance.pet.AddHappiness(_happinessValue);
      GameObject.Find("Interface").GetComponent<InterfaceAnimation>().IncreaseHappiness();
      yield return new WaitForSeconds(1f);
    }
    if (_weightValue != 0) {
      GameData.instance.pet.AddWeight(_weightValue);
      GameObject.Find("Interface").GetComponent<InterfaceAnimation>().IncreaseWeigth();
      yield return new WaitForSeconds(1f);
    }
  }
	
  public void ApplyModifier() {
    StartCoroutine("ApplyCoroutine");
  }
}
