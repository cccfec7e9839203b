/*
 * Holds the state of the virtual pet and simulates its life one tick at a time. LivingLogics
 * advances hunger, health, energy, happiness, age, poop, mood, witness eating, stink and level in
 * a fixed order. StartLiving runs it every second with a block of 1 and seconds 0, so that loop
 * never creates notifications. A caller that passes a nonzero seconds value has it handed to
 * CreateNotification. Mood is derived after the bars change, and witness eating then reacts to
 * that mood.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Pet : MonoBehaviour {

  public enum enMoodState {none, exited, happy, sad, angry};
  public enum enSpecie {Cthulhu};
  public enum enStage {Infancy, Adolescence, Prime, Elder, God};
  public enum enState {idle, sleeping, eating, healing, cleaning, bathing, playing, negativeAnswer, touching, none};

  // Counters for the logics that happen in the "Living Below".
  public int ageTimeCounter;
  /// <summary>
  /// Each counter collects elapsed seconds and is reset when its interval below is reached.
  /// </summary>
  public int hungerTimeCouter;
  public int healthTimeCounter;
  public int energyTimeCounter;
  public int happinessTimeCounter;
  public int eatWitnessCounter;

  // Energy Values
  public int hungerBar; // How much food it has pet.
  public int energyBar; // How sleepy the pet is.
  public int healthBar; // How much HP the pet has.
  public int happinessBar;
  public int moodBar;

  // Alerts
  public int sick;
  public int weightAlert;
  public string weightState;

  //Stink Outputs
  public int poopOnScreen;
  public int stinkOnScreen;

  public int healthModifier = 1;
  public int energyModifier = 1;
  public int hungerModifier = 1;
  public int happinessModifier = 1;

  //Logics
  public int poopOnScreenTimeCounter = 24 * 60 * 60;
  public int stinkOnScreenTimeCounter = 24 * 60 * 60;


  //Time intervals
  public int hungerTimeSec = 250;
  public int energyTimeSec = 240;
  public int healthTimeSec = 310;
  public int happinessTimeSec = 220;
  public int ageTimeSec = 12 * 60 * 60;
  public int eatWitnessTimeSec = 8 * 60 * 60;
  public int poopOnScreenTimeSec = 53200;
  public int stinkOnScreenTimeSec = 33200;
  [HideInInspector]
  public int actionTimeSec = 3;
  public int hungerAlert;
  public string favoriteFood;

  // Biological Life values
  public string namePet;
  public int age; // Age of the pet in days.
  public float weight; // Weigth of the pet in kg.

  // Just a graphical representation of the pet.
  public enMoodState moodState;
  public enStage stage;
  public enState state;

  // Selected Skin in Store
  public int SelectedSkin;
  public int isSelectedSomeSkin;

  // Tracks the level of pet
  public float levelBar;
  public int level;
  public float timeToIncreaseOnePercent = 3500f;

  // Sacrifice variables
  public int witnessAliveCounter;
  public int witnessAlert;

  // Weigth modifiers
  public int weightLow = 20;
  public int weightHigh = 200;

  // My Skins purchased
  public string skinsPurchased = string.Empty;

  // Foods and witness array
  public string[] foodsArray = new string[]{"triton", "fish", "men", "woman", "witness"};
  public string[] witness = new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
  /// <summary>
  /// Parallel to witness: 1 marks a living witness and 0 an eaten one. SacrificeWitness and
  /// UpdateWitnessAliveCounter both rely on this encoding.
  /// </summary>
  public int[] witnessStatus = new int[10];
  public int isFirstSacrifice = 1;
  // Initialization
  void Start () {
    // Maps level to stage; level 0 keeps the stage the object already has.
    if (level == 1) {
      stage = enStage.Adolescence;
    }
    if (level == 2) {
      stage = enStage.Prime;
    }
    if (level == 3) {
      stage = enStage.Elder;
    }
    if (level >= 4) {
      stage = enStage.God;
    }
  }

  public IEnumerator InitLivingCoroutines() {
    while (true) {
      LivingLogics(1);
      yield return new WaitForSeconds(1f);
    }
  }
	
  // Alive & Dead Witness
  private string[] InitWitness () {
    return new string[] {"George",
      "Francis",
      "Henry",
      "Jhon",
      "Castro",
      "William",
      "Gustaf",
      "Randolph",
      "Herbert",
      "Lavinia"};
  }
	
	
	
  private int[] InitWitnessStatus () {
    return new int[] {1,1,1,1,1,1,1,1,1,1};
  }
	
  public void RestartWitness () {
    witness = InitWitness();
    witnessStatus = InitWitnessStatus();
  }

  public void LivingLogics(int blockTime, int seconds = 0) {
    HungerLogic(blockTime, seconds);
    HealthLogic(blockTime, seconds);
    EnergyLogic(blockTime);
    HappinessLogic(blockTime);
    AgeLogic(blockTime);
    PoopLogic(blockTime, seconds);
    MoodLogic();
    EatWitnessLogic(blockTime, seconds);
    StinkLogic(blockTime, seconds);
    LevelBarLogic(blockTime, seconds);
		
  }
	
  public void StartLiving() {
    // Stopping first ensures only one living loop runs even if StartLiving is called again.
    StopAllCoroutines();
    StartCoroutine(InitLivingCoroutines());		
    // Recounted from witnessStatus because LevelBarLogic and EatWitnessLogic read the counter, not
    // the array.
    UpdateWitnessAliveCounter();
  }
	
  public void IncreaseLevelBar(float value) {
    levelBar += value;
    if (levelBar > 100) {
      levelBar = 100;
    }
  }
	
  public void LevelBarLogic(int blockTime, int seconds = 0) {
    // The alert is raised with three or fewer living witnesses. It is set before the early return
    // so it still updates when none are left.
    if (witnessAliveCounter <= 3) {
      witnessAlert = 1;
    } else {
      witnessAlert = 0;
    }
    if (witnessAliveCounter <= 0) {
      return;
    }
    // Growth scales with living witnesses. With all 10 alive and a block of 1, the bar gains
    // 1/3500 per second, so filling 100 takes 350000 seconds; with 5 alive it takes twice as long.
    float increaseOnePercent = ((float)witnessAliveCounter / 10) / timeToIncreaseOnePercent;
    levelBar += ((increaseOnePercent)* blockTime);
    // Reaching 100 resets the bar to 0 and raises the level by one; any overshoot is dropped.
    if (levelBar >= 100) {
      levelBar = 0f;
      level += 1;
      if (level == 1) {
	stage = enStage.Adolescence;
      }
      if (level == 2) {
	stage = enStage.Prime;
      }
      if (level == 3) {
	stage = enStage.Elder;
      }
      if (level >= 4) {
	stage = enStage.God;
      }
      if (seconds != 0) {
	GameData.instance.CreateNotification(GameData.instance.languageManager.GetTranslation("GOOD_NEWS"), 
			 GameData.instance.languageManager.GetTranslation("LEVEL_UP"), seconds);
      }
    }
  }
	
  public void HungerLogic(int blockTime, int seconds = 0) {
    hungerTimeCouter += blockTime;
    if (hungerTimeCouter >= hungerTimeSec) {
      AddHunger(-hungerModifier);
      // Only the first tick that finds the bar at 0 can create the notification. hungerAlert stays
      // 1 until hunger rises above 0 again.
      if (hungerBar == 0 && hungerAlert != 1) {
	hungerAlert = 1;
	if (seconds != 0) {
	  GameData.instance.CreateNotification(GameData.instance.languageManager.GetTranslation("HUNGRY"), 
						   GameData.instance.languageManager.GetTranslation("FEED_HIM"), seconds);
	}
      }else if (hungerBar > 0) {
	hungerAlert = 0;
      }
      hungerTimeCouter = 0;
    }
  }
	
  public void HealthLogic(int blockTime, int seconds = 0) {
    healthTimeCounter += blockTime ;
    if (healthTimeCounter >= healthTimeSec) {
      // Damage applies only while idle and equals healthModifier times the number of active
      // problems. For example, poop and stink with no sickness cost 2 health per interval.
      if (state == enState.idle){
	AddHealth(-(healthModifier * (stinkOnScreen + poopOnScreen + sick)));
      }
      // Reaching 0 health makes the pet sick once; sick is not cleared here.
      if (healthBar == 0 && sick != 1) {
	sick = 1;
	if (seconds != 0) {
	  GameData.instance.CreateNotification(GameData.instance.languageManager.GetTranslation("BE_SICK"), 
						   GameData.instance.languageManager.GetTranslation("FEELS_BAD"), seconds);
	}
      }
      healthTimeCounter = 0;
    }
  }

  public void EnergyLogic(int blockTime) {
    energyTimeCounter += blockTime;
    if (energyTimeCounter >= energyTimeSec) {
      if (state == enState.sleeping) {
	// A sleeping pet that is starving or sick loses energy, twice as fast when sick. Otherwise
	// sleep restores 20 times energyModifier per interval.
	if (hungerBar == 0 || sick == 1) {
	  AddEnergy(-(energyModifier * (sick + 1)));
	}else if (energyBar < 100) {
	  AddEnergy(energyModifier * 20);
	}
      }else if (state != enState.sleeping) {
	AddEnergy(-energyModifier);
      }
      energyTimeCounter = 0;
    }
  }
	
   
  public void HappinessLogic(int blockTime) {
    happinessTimeCounter += blockTime;
    if (happinessTimeCounter >= happinessTimeSec) {
      AddHappiness(-happinessModifier);
      happinessTimeCounter = 0;
    }
  }
	
  public void AgeLogic(int blockTime) {
    ageTimeCounter += blockTime;
    if (ageTimeCounter >= ageTimeSec) {
      age += 1;
      ageTimeCounter = 0;
    }
  }
	
  public void PoopLogic(int blockTime, int seconds = 0) {
    // The timer runs only while no poop is shown and stays at 0 while poop is on screen. The full
    // interval therefore restarts once poopOnScreen returns to 0.
    if (poopOnScreen == 0) {
      poopOnScreenTimeCounter += blockTime;
      if (poopOnScreenTimeCounter >= poopOnScreenTimeSec) {
	poopOnScreen = 1;
	if (seconds != 0) {
	  GameData.instance.CreateNotification(GameData.instance.languageManager.GetTranslation("JUST_POOP"), 
						   GameData.instance.languageManager.GetTranslation("ALL_MESS"), seconds);
	}
	poopOnScreenTimeCounter = 0;
	// Poop appearing also costs 5 energy.
	AddEnergy(-5);
      }
    }
    else {
      poopOnScreenTimeCounter = 0;
    }
  }
	
  public void StinkLogic(int blockTime, int seconds = 0) {
    if (stinkOnScreen == 0) {
      stinkOnScreenTimeCounter += blockTime;
      if (stinkOnScreenTimeCounter >= stinkOnScreenTimeSec) {
	stinkOnScreen = 1;
	if (seconds != 0) {
	  GameData.instance.CreateNotification(GameData.instance.languageManager.GetTranslation("I_STINK"), 
						   GameData.instance.languageManager.GetTranslation("NOT_LIKE"), seconds);
	}
	stinkOnScreenTimeCounter = 0;
      }
    }
    else {
      stinkOnScreenTimeCounter = 0;
    }
  }


  public void MoodLogic() {
    // Sickness forces the sad mood regardless of the bars.
    if (sick == 1) {
      moodState = enMoodState.sad;
      return;
    }
    // Integer average of the four bars. For example, 90, 70, 60 and 40 average to 65, which gives
    // happy; 55 gives none and 30 gives angry.
    moodBar = (healthBar + energyBar + hungerBar + happinessBar) / 4;
    if (moodBar >= 85) {
      moodState = enMoodState.exited;
    }else if (moodBar >= 60 && moodBar < 85) {
      moodState = enMoodState.happy;
    }else if (moodBar >= 50 && moodBar < 65) {
      moodState = enMoodState.none;
    }else if (moodBar >= 34 && moodBar < 50) {
      moodState = enMoodState.sad;
    }else if (moodBar >= 0 && moodBar < 34) {
      moodState = enMoodState.angry;
    }
  }
	
  public void EatWitnessLogic(int blockTime, int seconds = 0) {
    if (witnessAliveCounter == 0) {
      return;
    }
    if (moodState == enMoodState.angry) {
      // The first tick of an angry spell eats a witness at once. Later ones wait for
      // eatWitnessTimeSec of accumulated angry time, and leaving the angry mood resets both.
      if (isFirstSacrifice == 1) {
	SacrificeWitness(seconds);
	isFirstSacrifice = 0;
      }
      eatWitnessCounter += blockTime;
      if (eatWitnessCounter >= eatWitnessTimeSec) {
	SacrificeWitness(seconds);
	eatWitnessCounter = 0;
      }
    }else {
      isFirstSacrifice = 1;
      eatWitnessCounter = 0;
    }
  }
	
  public void SacrificeWitness(int seconds) {
    int[] sacrificeWitness = new int[10];
    int witnessSeed = hungerBar;
    // Este seed determina el orden en el que lo witness van a ser comidos
    for(int i = 0; i < witnessStatus.Length; i++) {
      // With hungerBar 37 the order is indices 7, 8, 9, 0, 1 and so on. The modulo keeps every
      // index in 0 to 9 for any bar value.
      sacrificeWitness[i] = ((i + witnessSeed) % 10);
    }
    for(int i = 0; i < witnessStatus.Length; i++) {
      int orderConsume = sacrificeWitness[i];
      if (witnessStatus[orderConsume] == 1) {
	witnessStatus[orderConsume] = 0;
	if (seconds != 0) {
	  GameData.instance.CreateNotification(GameData.instance.languageManager.GetTranslation("BAD_MOOD"), 
						   GameData.instance.languageManager.GetTranslation("EAT_PEOPLE") + " " 
						   + witness[orderConsume], seconds);
	}
	witnessAliveCounter--;
	// Only one witness is eaten per call: the first living one in that order.
	break;
      }
    }
  }
	
  public void UpdateWitnessAliveCounter () {
    int currentAlive = 0;
    for(int i = 0; i < witnessStatus.Length; i++) {
      if (witnessStatus[i] == 1) {
	currentAlive += 1;
      }
    }
    witnessAliveCounter = currentAlive;
  }
	
  public void AddHealth (int value) {
    // Clamps the result to 0 to 100: 95 + 10 gives 100 and 3 - 5 gives 0. The same pattern is used
    // for energy, hunger and happiness.
    healthBar = value > 0 ? (healthBar + value) > 100 ? 100 : healthBar += value : (healthBar + value) <= 0 ? 0 : healthBar += value;
  }
	
  public void AddEnergy (int value) {
    energyBar = value > 0 ? (energyBar + value) > 100 ? 100 : energyBar += value : (energyBar + value) <= 0 ? 0 : energyBar += value;
  }
	
  public void AddHunger (int value) {
    hungerBar = value > 0 ? (hungerBar + value) > 100 ? 100 : hungerBar += value : (hungerBar + value) <= 0 ? 0 : hungerBar += value;
  }

  public void AddHappiness (int value) {
    happinessBar = value > 0 ? (happinessBar + value) > 100 ? 100 : happinessBar += value : (happinessBar + value) <= 0 ? 0 : happinessBar += value;
  }
	
  public void AddWeight (int value) {
    // Weight is floored at 0 but has no upper limit here, and each change rechecks the weight
    // state.
    weight = value > 0 ? (weight + value) : (weight + value) <= 0 ? 0 : weight += value;
    CheckWeight();
  }

  public void setNewWeightValues() {
    int multiplyer;
    // Level 0 gives 1, levels 1 to 4 give level + 1, and anything else gives 5. For example, level
    // 2 sets the range to 60 and 600.
    if (level == 0) {
      multiplyer = 1;
    } else if (level >= 0 && level <= 4) {
      multiplyer = level + 1;
    } else {
      multiplyer = 5;			
    }
    weightLow = multiplyer * 20;
    weightHigh = multiplyer * 200;
  }

  public void CheckWeight() {
    setNewWeightValues();
    // A weight of 0 makes the pet sick.
    if (weight == 0) {
      sick = 1;
    }
    if (weight > weightLow || weight < weightHigh) {
      weightAlert = 0;
      weightState = "correct";
    }
    // These later checks override the first, so a weight above weightHigh ends as "obese" and one
    // below weightLow as "skinny".
    if (weight > weightHigh) {
      weightAlert = 1;
      weightState = "obese";
    }
    if (weight < weightLow) {
      weightAlert = 1;
      weightState = "skinny";
    }
  }
	
  /// <summary>
  /// Only these six counters are cleared; happinessTimeCounter and eatWitnessCounter keep their
  /// values.
  /// </summary>
  public void ResetAllTimeCounter() {
    hungerTimeCouter = 0;
    healthTimeCounter = 0;
    energyTimeCounter = 0;
    poopOnScreenTimeCounter = 0;
    ageTimeCounter = 0;
    stinkOnScreenTimeCounter = 0;
  }
	
  public void StopAllPetCoroutines () {
    StopAllCoroutines();
  }	
}
