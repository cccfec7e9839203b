/*
 * Holds the single pet, coin, setting and timer state that persists across scenes. Awake loads
 * PlayerPrefs into the pet and replays time spent away by calling pet.LivingLogics in ten-second
 * steps. Pause and quit write everything back, stamp the exit time, clear local notifications and
 * run a 17281-step LivingLogics pass on a cloned pet. Resuming reloads through the same Load path.
 * CloudDataCthulhu carries a subset of the fields for JSON export and import, and Start adds
 * language setup, analytics and a per-second playtime counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SA.Common.Pattern;
using UnityEngine.SceneManagement;

/// <summary>
/// It is Serializable with public fields so that JsonUtility can write it in convertDataToJSON and
/// read it in LoadDataFromJSON.
/// </summary>
[Serializable]
public class CloudDataCthulhu
{
    public string petName;
    public int playingTime;
    public int coins;
    public int isFirstSacrifice;
    public float levelBar;
    public int level;
    public int hungerBar;
    public int energyBar;
    public int healthBar;
    public int happinessBar;
    public int stage;
    public int age;
    public int SelectedSkin;
    public int isSelectedSomeSkin;
    public string skinsPurchased;
    public string witnessName;
    public string witnessStatusString;

}

public class GameData : MonoBehaviour {

    public static GameData instance = null;
    /// <summary>
    /// Awake takes this from the first child transform, so the Pet component must sit on child
    /// index 0.
    /// </summary>
    public Pet pet;
    public bool isFirstTime;
    public bool clearPref;
    public bool removeAdsWasPurchased;
    int _logOffSeconds;
    public DateTime currentDate;
    DateTime _oldDate;
    /// <summary>
    /// Load sets this to the seconds between the saved exit stamp and now, and
    /// RecoveryCuroutineStates uses it up.
    /// </summary>
    double _totalSecond;
    /// <summary>
    /// Each replay step covers this many seconds of the time away; it is also the stride of the
    /// predictive pass.
    /// </summary>
    int _loopOptimizer = 10;
    /// <summary>
    /// This notification id counter is not saved, so it restarts at 1 on every launch.
    /// </summary>
    int _noteId = 1;
    public string loadScene;
    public int areSoundsOn;
    public int areNotificationsOn;
    public int coins;
    public bool inEditMode;
    public bool inMiniMode;
    public string version;
    /// <summary>
    /// Load runs only while this is 0 and sets it to 1; pause and quit reset it to 0.
    /// </summary>
    public int executionTime;
    public LanguageManager languageManager;
    public int playingTime;
    

    void Awake()
    {
        pet = this.transform.GetChild(0).gameObject.GetComponent<Pet>();

        //check if instance already exists
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // A second GameData that arrives with a reloaded scene destroys itself and returns, so
            // Load never runs twice from Awake.
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        // Load must run before WakeUpDeepSleepMode because it reads the "inDeepSleep" flag to
        // decide whether to replay time away. Clearing the flag first would replay time spent in
        // deep sleep.
        Load();
        WakeUpDeepSleepMode();

        // isFirstTime is false only when Load found a saved exit stamp, so the pet starts living
        // only for a save that already exists.
        if (!isFirstTime)
        {
            pet.StartLiving();
        }

        
    }

    // Use this for initialization
    void Start()
    {

        /*****Google Analytics*********/
        AndroidGoogleAnalytics.Instance.StartTracking();

        LanguageStart();

        if (!isFirstTime)
        {
            // Returning players have all pending local notifications cancelled at launch.
            NotificationsInit();

            if (PlayerPrefs.GetInt("removeAdsWasPurchased") == 1)
            {
                removeAdsWasPurchased = true;
            }

        }

        // playingTime is restored here rather than in Load, so a Load on resume leaves the running
        // counter alone.
        playingTime = PlayerPrefs.GetInt("playingTime", 0);
        StartCoroutine(PlayingTime());
        SetGoogleAnalyticsScreen("Main Menu");

    }

    public void LanguageStart()
    {

        if (GameObject.Find("LanguageManager") == null)
            return;

        languageManager = GameObject.Find("LanguageManager").GetComponent<LanguageManager>();

        // A language saved under "currentLanguage" wins; otherwise the system language's enum
        // name, such as "Spanish", is passed.
        if (PlayerPrefs.GetString("currentLanguage") != string.Empty)
        {
            languageManager.SetLanguage(PlayerPrefs.GetString("currentLanguage"));
        }

        else
        {
            languageManager.SetLanguage(Application.systemLanguage.ToString());
        }
    }

    public void NotificationsInit()
    {

        ClearAllNotifications();
        CancelAllNotifications();
   

    }

    

	void OnApplicationQuit()
	{

		Debug.Log ("-------------------- QUIT -------------------- ");

        executionTime = 0;

        // Nothing is written until the "isInitializeGame" preference is 1. Save errors are logged
        // rather than thrown, so shutdown goes on.
        if (PlayerPrefs.GetInt("isInitializeGame") == 1)
        {
            try
            {
                Save();
            }

            catch (Exception e)
            {
                Debug.Log("Save error " + e.ToString());
            }
        }
		
	}

	public void OnApplicationPause(bool paused)
	{
		if (paused) 
		{
            // Pausing resets the Load guard so that the matching resume reloads from what was just
            // saved.
            executionTime = 0;

            if (PlayerPrefs.GetInt("isInitializeGame") == 1)
            {
                try
                {

                    Save();
                }

                catch (Exception e)
                {
                    Debug.Log("Save error " + e.ToString());
                }
            }

        }
        else
        {
            if (!isFirstTime)
            {
                try
                {
                    // On resume the save is reloaded, which also replays the paused interval
                    // unless the pet is in deep sleep. Then the pet restarts and the object named
                    // "Interface" is redrawn; any exception, such as that object being absent, is
                    // only logged.
                    Load();
                    pet.StartLiving();

                    GameObject.Find("Interface").GetComponent<InterfaceUpdateData>().RefreshData();
                }

                catch (Exception e)
                {
                    Debug.Log("Load error " + e.ToString());
                }



            }
        }

    }

    public void Save()
    {
		// With clearPref set nothing is saved, to match Load, which wipes all preferences in that
		// mode.
		if (!clearPref) 
		{
            PlayerPrefs.SetInt("playingTime", playingTime);
            PlayerPrefs.SetInt("coins", coins);
            PlayerPrefs.SetInt("isFirstSacrifice", pet.isFirstSacrifice);
            PlayerPrefs.SetString("version", version);
			PlayerPrefs.SetString ("namePet", pet.namePet);
            PlayerPrefs.SetFloat("levelBar", pet.levelBar);
            PlayerPrefs.SetInt("level", pet.level);
            
			PlayerPrefs.SetInt ("hungerBar", pet.hungerBar);
			PlayerPrefs.SetInt ("energyBar", pet.energyBar);
			PlayerPrefs.SetInt ("healthBar", pet.healthBar);
            PlayerPrefs.SetInt("happinessBar", pet.happinessBar);
            PlayerPrefs.SetInt("poopOnScreen", pet.poopOnScreen);
            PlayerPrefs.SetInt("stinkOnScreen", pet.stinkOnScreen);
			PlayerPrefs.SetInt ("stage", (int)pet.stage);
			PlayerPrefs.SetInt ("age", pet.age);
			PlayerPrefs.SetFloat ("weight", pet.weight);
			PlayerPrefs.SetString ("favoriteFood", pet.favoriteFood);
			PlayerPrefs.SetInt ("sick", pet.sick);
			PlayerPrefs.SetInt ("weightAlert", pet.weightAlert);
			PlayerPrefs.SetInt ("logOffSeconds", _logOffSeconds);
			PlayerPrefs.SetInt ("hungerTimeCounter", pet.hungerTimeCouter);
			PlayerPrefs.SetInt ("healthTimeCounter", pet.healthTimeCounter);
			PlayerPrefs.SetInt ("energyTimeCounter", pet.energyTimeCounter);
            PlayerPrefs.SetInt("happinessTimeCounter", pet.happinessTimeCounter);
            PlayerPrefs.SetInt("poopOnScreenTimeCounter", pet.poopOnScreenTimeCounter);
            PlayerPrefs.SetInt("stinkOnScreenTimeCounter", pet.stinkOnScreenTimeCounter);
            PlayerPrefs.SetInt ("ageTimeCounter", pet.ageTimeCounter);
			PlayerPrefs.SetInt ("eatWitnessCounter", pet.eatWitnessCounter);
            PlayerPrefs.SetInt ("SelectedSkin", pet.SelectedSkin);
            PlayerPrefs.SetInt ("isSelectedSomeSkin", pet.isSelectedSomeSkin);
            PlayerPrefs.SetString ("skinsPurchased", pet.skinsPurchased);
            // Both witness arrays are flattened to '#'-joined strings, and both must hold at least
            // 10 entries.
            PlayerPrefs.SetString("witnessName", convertArrayWitnessNameToString(pet.witness));
            PlayerPrefs.SetString("witnessStatusString", convertArrayWitnessStatusToString(pet.witnessStatus));

			// Only a sleeping pet that is not sick keeps its state; every other case stores 0.
			if (pet.state == Pet.enState.sleeping & pet.sick != 1) {
				PlayerPrefs.SetInt ("state", (int)pet.state);
			} else {
				PlayerPrefs.SetInt ("state", 0);
			}

			// The exit stamp is stored as DateTime.ToBinary text, and Load parses it back with
			// FromBinary to measure the time away. Load treats the presence of this key as proof
			// that a save exists.
			PlayerPrefs.SetString ("timeLapseOff", System.DateTime.Now.ToBinary().ToString());
			try
			{
				// Any exception from the predictive pass is caught, so the preferences already
				// written stay in place.
				PredictiveCoroutineStates();
			}

			catch(Exception e)
			{
			}

		}	
    }

	public string convertArrayWitnessStatusToString (int[] witnessStatusParam)
	{
		string value = string.Empty;

		// Exactly the first 10 slots are joined: a shorter array throws and extra slots are
		// ignored. For example, a 1 followed by nine 0s becomes "1#0#0#0#0#0#0#0#0#0".
		for (int x = 0; x < 10; x++)
		{

			value += witnessStatusParam [x] + "#";
		}

		// This drops the trailing '#' added by the last pass.
		value = value.Substring(0, value.Length - 1);
		return value;

	}

	public string convertArrayWitnessNameToString (string[] witnessNameParam)
	{
		string value = string.Empty;

		// The same 10-slot rule applies, and names must not contain '#', since
		// SetStringWitnessNameAndStringStatusToArray splits on it.
		for (int x = 0; x < 10; x++)
		{

			value += witnessNameParam [x] + "#";
		}

		value = value.Substring(0, value.Length - 1);
		return value;

	}

    public void Load()
    {

        // This guard lets Load run only on the first call after launch, or after a pause or quit
        // has reset executionTime to 0.
        if (executionTime != 0)
            return;

        executionTime++;

		// With clearPref set, every preference is wiped and the run is treated as a new install.
		if (clearPref) 
		{
			isFirstTime = true;
			PlayerPrefs.DeleteAll();
			return;
        }

		// A stored exit stamp means a save exists; without one, the else branch writes the
		// first-time defaults.
		if (PlayerPrefs.GetString("timeLapseOff",string.Empty) != string.Empty) 
		{
			// While the pet is in deep sleep, the time away counts as zero, so nothing is
			// replayed.
			if (PlayerPrefs.GetInt ("inDeepSleep") != 1) 
			{
				_logOffSeconds = PlayerPrefs.GetInt ("logOffSeconds");
				currentDate = System.DateTime.Now;
				long temp = Convert.ToInt64 (PlayerPrefs.GetString ("timeLapseOff"));
				DateTime oldDate = System.DateTime.FromBinary (temp);
				TimeSpan difference = currentDate.Subtract (oldDate);

				_totalSecond = difference.TotalSeconds;
			} 

			else 
			{
				_totalSecond = 0;
			}

			isFirstTime = false;
            coins = PlayerPrefs.GetInt("coins");
            pet.isFirstSacrifice = PlayerPrefs.GetInt("isFirstSacrifice");
			pet.namePet = PlayerPrefs.GetString ("namePet");
            pet.levelBar = PlayerPrefs.GetFloat("levelBar");
            pet.level = PlayerPrefs.GetInt("level");
			pet.hungerBar = PlayerPrefs.GetInt ("hungerBar");
			pet.energyBar = PlayerPrefs.GetInt ("energyBar");
			pet.healthBar = PlayerPrefs.GetInt ("healthBar");
			pet.weight = PlayerPrefs.GetFloat ("weight");
			pet.age = PlayerPrefs.GetInt ("age");
			pet.favoriteFood = PlayerPrefs.GetString ("favoriteFood");
			pet.sick = PlayerPrefs.GetInt ("sick");
			pet.weightAlert = PlayerPrefs.GetInt ("weightAlert");
            pet.poopOnScreen = PlayerPrefs.GetInt("poopOnScreen");
            pet.stinkOnScreen = PlayerPrefs.GetInt("stinkOnScreen");
			// Saved ints are turned back into enum values with Enum.ToObject.
			pet.stage = (Pet.enStage)Enum.ToObject (typeof(Pet.enStage), PlayerPrefs.GetInt ("stage"));
			pet.state = (Pet.enState)Enum.ToObject (typeof(Pet.enState), PlayerPrefs.GetInt ("state"));
			pet.hungerTimeCouter = PlayerPrefs.GetInt ("hungerTimeCounter");
			pet.healthTimeCounter = PlayerPrefs.GetInt ("healthTimeCounter");
			pet.energyTimeCounter = PlayerPrefs.GetInt ("energyTimeCounter");
            pet.poopOnScreenTimeCounter = PlayerPrefs.GetInt("poopOnScreenTimeCounter");
            pet.stinkOnScreenTimeCounter = PlayerPrefs.GetInt("stinkOnScreenTimeCounter");
			pet.ageTimeCounter = PlayerPrefs.GetInt ("ageTimeCounter");
			pet.eatWitnessCounter = PlayerPrefs.GetInt ("eatWitnessCounter");
			pet.SelectedSkin = PlayerPrefs.GetInt ("SelectedSkin");
            pet.isSelectedSomeSkin = PlayerPrefs.GetInt("isSelectedSomeSkin");
			pet.skinsPurchased = PlayerPrefs.GetString ("skinsPurchased");

            // A save that has neither happiness key gets happiness 60 and a zero counter, instead
            // of GetInt's default of 0.
            if (!PlayerPrefs.HasKey("happinessBar") && !PlayerPrefs.HasKey("happinessTimeCounter"))
            {

                pet.happinessBar = 60;
                pet.happinessTimeCounter = 0;
            }

            else
            {
                pet.happinessBar = PlayerPrefs.GetInt("happinessBar");
                pet.happinessTimeCounter = PlayerPrefs.GetInt("happinessTimeCounter");
            }

            if (!PlayerPrefs.HasKey("witnessName"))
            {
                AddCoins(999999888);

            }

            // The witness arrays are restored only when the key exists; otherwise the pet keeps
            // its current arrays.
            if (PlayerPrefs.HasKey("witnessName"))
            {   

                SetStringWitnessNameAndStringStatusToArray(PlayerPrefs.GetString("witnessName"), PlayerPrefs.GetString("witnessStatusString"));

            }

            // The alive count is recomputed after the arrays change and before the time away is
            // replayed with the restored values.
            pet.UpdateWitnessAliveCounter();

            
            RecoveryCuroutineStates();


        } 
		else 
		{
            
			// On a new install, notifications, sounds, the cloud service and the notification
			// sound all default to on.
			isFirstTime = true;
			PlayerPrefs.SetInt ("areNotificationsOn", 1);
			PlayerPrefs.SetInt ("areSoundsOn", 1);
			PlayerPrefs.SetInt ("areCloudServiceOn", 1);
			PlayerPrefs.SetInt ("arenotificationsSoundOn", 1);

        	
        }
    }

	public void SetStringWitnessNameAndStringStatusToArray(string  witnessNameParam, string witnessStatusParam)
	{

		// Witness names take however many '#' parts the string has. Statuses are parsed from the
		// first 10 parts into the existing witnessStatus array, which must already hold 10 slots.
		// Fewer than 10 parts, or text that is not numeric, throws.
		pet.witness = witnessNameParam.Split('#');

		string[] valoresarray = witnessStatusParam.Split('#');

		for (int x = 0; x < 10; x++)
		{
			pet.witnessStatus[x] = int.Parse(valoresarray[x]);
		}
			
	}


    public void AddCoins(int value)
    {

        // Amounts up to 999999888 are clamped so the total stops at 999999888: 999999000 coins
        // plus 1000 ends at 999999888. A larger single amount is added without the clamp.
        if (value <= 999999888)
        {
            if ((coins + value) > 999999888)
                coins = 999999888;

            else
                coins += value;
        }

        else
        {
            coins += value;
        }
        
    }

    public void CreateNotification(string alertAction, string message, int seconds)
    {
        // Each call takes the next id from _noteId, so notifications scheduled in one run never
        // share an id.
        AndroidNotificationBuilder notification = new AndroidNotificationBuilder (_noteId, alertAction, message, seconds);

        // The notification is silent when "arenotificationsSoundOn" is 0. A missing key counts as
        // 1, which plays the named sound.
        if (PlayerPrefs.GetInt ("arenotificationsSoundOn", 1) == 0) {
            		notification.SetSilentNotification ();

        } else {
            		notification.SetSoundName ("negativeanswer");
        }

        AndroidNotificationManager.Instance.ScheduleLocalNotification (notification);

        _noteId++;

    }

    public void ClearAllNotifications()
    {
		try 
		{
			// This method and CancelAllNotifications both call CancelAllLocalNotifications, and
			// both swallow any exception.
			AndroidNotificationManager.Instance.CancelAllLocalNotifications ();
		}

		catch (Exception e)
		{
		}
    }

    public void CancelAllNotifications()
    {
		try 
		{
			AndroidNotificationManager.Instance.CancelAllLocalNotifications ();

		}

		catch (Exception e)
		{
		}
    }

    public void SetGoogleAnalyticsScreen(string screen)
    {
        try
        {
            // Analytics failures are logged and never reach the caller.
            AndroidGoogleAnalytics.Instance.SendView(screen);
        }
        catch (Exception exc)
        {
            Debug.Log("Fatal analytics error" + exc.ToString());
        }
    }

    public void EnterDeepSleepMode()
    {
        // This flag makes Load skip the replay of time away and makes PredictiveCoroutineStates
        // skip its pass, until WakeUpDeepSleepMode clears it on the next Awake.
        PlayerPrefs.SetInt("inDeepSleep", 1);
        CancelAllNotifications();
        ClearAllNotifications();
        Application.Quit();
    }

   

    public void WakeUpDeepSleepMode()
    {
        PlayerPrefs.SetInt("inDeepSleep", 0);
    }

    public void RecoveryCuroutineStates()
    {
        if (PlayerPrefs.GetInt("inDeepSleep") == 1)
            return;

        // With 125 seconds away, 125/10 = 12.5, so x runs from 0 through 12 for 13 calls, each
        // passing 10 as its first argument. Even 0 seconds makes one call, and the break at 4320
        // caps the loop at 4321 calls.
        for (int x = 0; x <= _totalSecond / _loopOptimizer; x++)
        {

            pet.LivingLogics(_loopOptimizer, 0);

			if (x >= 4320) {

				break;
            }

        }

    }

    public void PredictiveCoroutineStates()
    {

        // Notifications are cleared before the early returns, so with deep sleep on or
        // notifications off, none stay scheduled.
        CancelAllNotifications();
        ClearAllNotifications();

        if (PlayerPrefs.GetInt("inDeepSleep") == 1)
            return;

        if (PlayerPrefs.GetInt("areNotificationsOn") == 0)
            return;

        Debug.Log("-------------------- PREDICTIVE -------------------- ");

        // This works on a copy of child 0, not on pet, and destroys the copy afterwards; the
        // second argument grows by 10 each step and ends at 172800.
        GameObject tempPetObject = Instantiate(this.transform.GetChild(0).gameObject);
        Pet tempPet = tempPetObject.GetComponent<Pet>();

        for (int x = 0; x <= 17280; x++)
        {
            tempPet.LivingLogics(_loopOptimizer, x * _loopOptimizer);
        }

        Destroy(tempPetObject);


    }

    public IEnumerator PlayingTime()
    {

        while (true)
        {

            // Each WaitForSeconds(1) tick adds one, and Save persists the total under
            // "playingTime".
            yield return new WaitForSeconds(1);
            playingTime++;
        }
    }

    public string convertDataToJSON()
    {
        // Only these fields go into the cloud JSON; weight, sickness, time counters and the exit
        // stamp stay local.
        return JsonUtility.ToJson(new CloudDataCthulhu()
        {

            petName = pet.namePet,
            playingTime = playingTime,
            coins = coins,
            isFirstSacrifice = pet.isFirstSacrifice,
            levelBar = pet.levelBar,
            level = pet.level,
            hungerBar = pet.hungerBar,
            energyBar = pet.energyBar,
            healthBar = pet.healthBar,
            happinessBar = pet.happinessBar,
            stage = (int)pet.stage,
            age = pet.age,
            SelectedSkin = pet.SelectedSkin,
            isSelectedSomeSkin = pet.isSelectedSomeSkin,
            skinsPurchased = pet.skinsPurchased,
            witnessName = convertArrayWitnessNameToString(pet.witness),
            witnessStatusString = convertArrayWitnessStatusToString(pet.witnessStatus)

        });
    }
    

    public void LoadDataFromJSON(string dataCloud)
    {
        CloudDataCthulhu dataCloudParse = JsonUtility.FromJson<CloudDataCthulhu>(dataCloud);
        

        // The import is refused when the local level is higher; an equal or higher cloud level
        // overwrites the listed fields.
        if (pet.level > dataCloudParse.level)
        {
            AndroidMessage.Create("Error", "Your actual level is higher");
            return;
        }

        

        pet.namePet = dataCloudParse.petName;
        playingTime = dataCloudParse.playingTime;
        coins = dataCloudParse.coins;
        pet.isFirstSacrifice = dataCloudParse.isFirstSacrifice;
        pet.levelBar = dataCloudParse.levelBar;
        pet.level = dataCloudParse.level;
        pet.hungerBar = dataCloudParse.hungerBar;
        pet.energyBar = dataCloudParse.energyBar;
        pet.healthBar = dataCloudParse.healthBar;
        pet.happinessBar = dataCloudParse.happinessBar;
        pet.stage = (Pet.enStage)Enum.ToObject(typeof(Pet.enStage), dataCloudParse.stage);
        pet.age  = dataCloudParse.age;
        pet.SelectedSkin = dataCloudParse.SelectedSkin;
        pet.isSelectedSomeSkin = dataCloudParse.isSelectedSomeSkin;
        pet.skinsPurchased = dataCloudParse.skinsPurchased;

        // These strings use the same '#' format and 10-entry rule as the saved ones, and the alive
        // count is recomputed afterwards.
        SetStringWitnessNameAndStringStatusToArray(dataCloudParse.witnessName, dataCloudParse.witnessStatusString);
        pet.UpdateWitnessAliveCounter();

        

    }

}
