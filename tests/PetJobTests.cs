/*
 * Drives the pet game as a player would, through the host's command lines (click, send, wait, set,
 * pause, resume, quit), and checks screen texts, animator clips and the pet's fields. PetTest
 * holds the shared helpers. Hatch runs a first launch up to the living pet. Relaunch quits and
 * starts again on the same preferences. LastSavedAgo moves the stored save time back, so the next
 * resume or launch has offline time to catch up. Each test starts from Hatch, so its numbers begin
 * at the hatch values: 10% hunger, 80% energy and 1000 coins.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The pet game's tests: small helpers.</summary>
public abstract class PetTest : GameTest
{
	/// <summary>
	/// The scene name of the hatched god's model; Shown(God) tells whether the pet is on screen.
	/// </summary>
	protected const string God = "Cthulhu0(Clone)";
	protected static Pet P => GameData.instance.pet;
	protected static int Coins => GameData.instance.coins;
	/// <summary>
	/// Notifications the program has scheduled. The base class empties this list before each test,
	/// and quitting fills it when notifications are on.
	/// </summary>
	protected static System.Collections.Generic.List<AndroidNotificationBuilder> Scheduled => AndroidNotificationManager.Instance.Scheduled;
	/// <summary>
	/// The clip name the object's Animator reports, used to check which animation the pet plays.
	/// </summary>
	protected static string Anim(string name) => Get<Animator>(name).state;
	protected static string Scene => Engine.SceneName(Application.loadedLevel);
	/// <summary>
	/// All console output so far in this test, for checks on logged messages such as opened links
	/// or quit markers.
	/// </summary>
	protected string Out => output.ToString();

	/// <summary>A direct child of an active object.</summary>
	protected static GameObject In(string parent, string child) =>
		Enumerable.Range(0, Get<Transform>(parent).childCount).Select(i => Get<Transform>(parent).GetChild(i).gameObject).First(g => g.name == child);

	/// <summary>A first launch, through the invocation and the hatch, up to the living pet.</summary>
	protected void Hatch()
	{
		Launch();
		// Sending StarLiving to the egg ends the hatch and brings up the living pet.
		Run("click InvokeButton", "send Egg StarLiving");
	}

	protected void Relaunch()
	{
		// Quitting first lets the program save and schedule its notifications as on a real exit,
		// before Launch reads the preferences back.
		Run("quit");
		Launch();
	}

	/// <summary>
	/// Writes the save time as DateTime binary text under the key the catch-up reads. Calling it
	/// after pause or quit and before resume or Launch makes the program see that much offline
	/// time.
	/// </summary>
	protected static void LastSavedAgo(TimeSpan ago) =>
		PlayerPrefs.SetString("timeLapseOff", DateTime.Now.Subtract(ago).ToBinary().ToString());
}

/// <summary>One test for each job of the pet game, typed as a player does.</summary>
public class PetJobTests : PetTest
{
	[Fact]
	public void FirstLaunchInvokesTheGodAndTheEggHatches()
	{
		Launch();
		Assert.Equal("Invoke your old god", Txt("StartText"));
		Assert.False(Shown(God));
		Run("click InvokeButton");
		// The invoke shows the egg and a layer that blocks the interface until the hatch ends.
		Assert.True(Shown("Egg") && Shown("BlockInterface"));
		Assert.False(Shown("StartPanel"));
		// This flag marks the game as started, so later launches skip the start panel.
		Assert.Equal(1, PlayerPrefs.GetInt("isInitializeGame"));
		Assert.Equal(("10%", "80%", "1000", "CTHULHU", "L0"), (Txt("Hunger"), Txt("Energy"), Txt("Coins"), Txt("Name"), Txt("Level")));
		// Hunger steps down every 250 seconds, so 250 seconds turn 10 into 9.
		Run("send Egg StarLiving", "wait 250");
		Assert.False(Shown("Hatch(Clone)") || Shown("BlockInterface"));
		Assert.True(Shown(God));
		Assert.Equal(9, P.hungerBar);
	}

	[Fact]
	public void ThePetLivesGetsAngryAndEatsAWitness()
	{
		Hatch();
		// 1000 seconds give 4 hunger steps (250 s), 4 energy steps (240 s), 4 happiness steps (220
		// s) and 3 health steps of -2 (310 s, with poop and stink on screen): 10→6, 80→76, 10→6,
		// 50→44.
		Run("wait 1000", "click CloseButton");
		Assert.Equal((6, 76, 44, 6), (P.hungerBar, P.energyBar, P.healthBar, P.happinessBar));
		// The mean of the bars is (6+76+44+6)/4 = 33, the angry threshold, and an angry pet eats a
		// witness at once, leaving 9.
		Assert.Equal(Pet.enMoodState.angry, P.moodState);
		Assert.Equal(9, P.witnessAliveCounter);
		Assert.Equal(("6%", "76%", "44%", "6%", "9"), (Txt("Hunger"), Txt("Energy"), Txt("Health"), Txt("Happiness"), Txt("Witnesses")));
		Assert.InRange(P.levelBar, 0.28f, 0.3f);
		Assert.Equal(P.levelBar, Get<Slider>("LevelBar").value);
		Assert.Equal("ShowInterface", Anim("Interface"));
		Assert.True(Shown("Poop") && Shown("LightOn"));
		// Stink comes before mood in the model's clip. A touch bathes the pet, and about 3 seconds
		// later the clip falls back to the mood, angry.
		Assert.Equal("stink", Anim(God));
		Run($"send {God} OnTouchDown", "wait 3.1");
		Assert.Equal("angry", Anim(God));
	}

	[Fact]
	public void PauseSavesAndPredictsResumeCatchesUpAndQuitKeepsThePet()
	{
		Hatch();
		// Switching the lamp puts the pet to sleep before the pause, so the catch-up counts a
		// sleep.
		Run("send LightOn OnTouchDown", "pause");
		// Pausing schedules a hunger notification with sound, due between 2400 and 2500 seconds
		// ahead.
		Assert.Contains(Scheduled, n => n.Title == "I hunger..." && n.Seconds > 2400 && n.Seconds <= 2500 && !n.Silent && n.SoundName == "negativeanswer");
		LastSavedAgo(TimeSpan.FromMinutes(30));
		Run("resume");
		// 30 minutes are 1800 s: about seven hunger steps of 250 s take 9 down to 2 or 3. A fed,
		// healthy sleep gives +20 energy every 240 s, which brings energy to 100 and no higher.
		Assert.InRange(P.hungerBar, 2, 3);
		Assert.Equal((100, P.hungerBar + "%"), (P.energyBar, Txt("Hunger")));
		int hunger = P.hungerBar;
		Relaunch();
		// Launching clears the notifications that quitting scheduled.
		Assert.Empty(Scheduled);
		Assert.False(Shown("StartPanel"));
		Assert.True(Shown(God) && Shown("LightOff"));
		Assert.Equal(Pet.enState.sleeping, P.state);
		// The relaunch catches up only the seconds since the quit, so hunger drops by at most one
		// more point.
		Assert.InRange(P.hungerBar, hunger - 1, hunger);
	}

	[Fact]
	public void DeepSleepQuitsWithoutNotificationsAndSkipsTheCatchUp()
	{
		Hatch();
		// Deep sleep quits at once and schedules no notifications.
		Run("click SettingsButton", "click DeepSleepButton");
		Assert.True(Engine.quitRequested);
		Assert.Empty(Scheduled);
		int hunger = P.hungerBar;
		// Five hours would cost many hunger steps, but the launch after a deep sleep skips the
		// catch-up and clears the inDeepSleep flag.
		LastSavedAgo(TimeSpan.FromHours(5));
		Launch();
		Assert.Equal(hunger, P.hungerBar);
		Assert.Equal(0, PlayerPrefs.GetInt("inDeepSleep"));
	}

	[Fact]
	public void FoodAndActivityPanelsApplyTheirModifiers()
	{
		Hatch();
		Run("click FoodButton", "click FishButton");
		// The fish preview shows its cost and modifiers before confirming: 20 coins, +20 hunger,
		// no energy, +2 weight.
		Assert.Equal(("-20", "+20", "0", "+2"), (Txt("Cost"), Txt("HungerValue"), Txt("EnergyValue"), Txt("WeightValue")));
		Assert.True(Shown("ReadyText") && Shown("ConfirmButton"));
		Run("click ConfirmButton");
		Assert.Equal("eat", Anim(God));
		Run("wait 3");
		// After the eat animation: 1000-20 = 980 coins, 10+20 = 30% hunger, 45+2 = 47 weight.
		Assert.Equal(("980", "30%", "47"), (Txt("Coins"), Txt("Hunger"), Txt("Weight")));
		// Playing costs no coins and adds one level point. It takes 20 energy and 2 weight and
		// gives 20 happiness: 80→60, 47→45, 10→30.
		Run("click ActivitiesButton", "click PlayButton", "click ConfirmButton");
		Assert.Equal("+1", Txt("LevelScore"));
		// The play effect lasts between 7.9 and 8.1 seconds.
		Run("wait 7.9");
		Assert.True(Shown("PlayAction(Clone)"));
		Assert.Equal((980, 60, 30, 45f), (Coins, P.energyBar, P.happinessBar, P.weight));
		Run("wait 0.2");
		Assert.False(Shown("PlayAction(Clone)"));
	}

	[Fact]
	public void TouchingBathesOrPetsThePoopIsCleanedAndTheLampSwitchesSleep()
	{
		Hatch();
		// A first touch while stink is on screen bathes the pet and clears the stink. The next
		// touch, after the bath, pets it for one happiness point (10→11).
		Run($"send {God} OnTouchDown");
		Assert.Equal((Pet.enState.bathing, 0), (P.state, P.stinkOnScreen));
		Assert.True(Shown("BathEffect(Clone)"));
		Run("wait 3.1", $"send {God} OnTouchDown");
		Assert.Equal((Pet.enState.touching, 11), (P.state, P.happinessBar));
		Assert.Equal("surprise", Anim(God));
		// Touching the poop removes it and leaves a short clean effect.
		Run("send Poop OnTouchDown");
		Assert.Equal(0, P.poopOnScreen);
		Assert.False(Shown("Poop"));
		Assert.True(Shown("CleanEffect(Clone)"));
		// The lamp toggles sleep. LightOn puts the pet to sleep and swaps to LightOff, which wakes
		// it.
		Run("wait 1.1", "send LightOn OnTouchDown");
		Assert.Equal(Pet.enState.sleeping, P.state);
		Assert.True(Shown("LightOff") && !Shown("LightOn"));
		Assert.Equal("sleep", Anim(God));
		Run("send LightOff OnTouchDown");
		Assert.Equal(Pet.enState.idle, P.state);
		Assert.True(Shown("LightOn"));
	}

	[Fact]
	public void RenamingKeepsWordCharactersAndLasts()
	{
		Hatch();
		Run("click RenameButton");
		Assert.Equal("CTHULHU", Txt("Placeholder"));
		// The filter drops the space and the '!' but keeps the dot.
		Run("set NameInput Mr. Fluffy!", "click ConfirmName");
		Assert.Equal("Mr.Fluffy", Txt("Name"));
		// A name with nothing left after filtering is refused, and the old name stays.
		Run("set NameInput !!!", "click ConfirmName");
		Assert.Equal("Mr.Fluffy", P.namePet);
		Relaunch();
		Assert.Equal("Mr.Fluffy", Txt("Name"));
	}

	[Fact]
	public void WitnessesAreListedRenamedAndResurrected()
	{
		Hatch();
		// After 1000 seconds the angry pet has eaten witness 8, which is listed with a mark and
		// its Eaten child active.
		Run("wait 1000", "click WitnessesButton");
		string Name(int i) => In("Witness" + i, "Name").GetComponent<Text>().text;
		Assert.Equal(("Henry", "Randolph (!)"), (Name(3), Name(8)));
		Assert.True(In("Witness8", "Eaten").activeSelf && In("Witness3", "Alive").activeSelf);
		// Clicking a living witness opens the rename panel, and clicking an eaten one opens the
		// resurrection panel.
		Run("click Witness3");
		Assert.Equal("Henry", Txt("Placeholder"));
		Run("set RenameInput Bob", "click ConfirmRename");
		Assert.False(Shown("RenameWitnessPanel"));
		Assert.Equal("Bob", Name(3));
		Run("click Witness8");
		Assert.Equal("Randolph", Txt("WitnessName"));
		Run("click ResurrectButton");
		Assert.False(Shown("ResurrectionPanel"));
		// Resurrecting sets status index 7 (Witness8) back to 1, costs 500 coins and raises the
		// alive count to 10.
		Assert.Equal((1, 500, 10), (P.witnessStatus[7], Coins, P.witnessAliveCounter));
		Assert.Equal("Randolph", Name(8));
		Assert.True(In("Witness8", "Alive").activeSelf && !In("Witness8", "Eaten").activeSelf);
		Assert.Equal("10", Txt("Witnesses"));
	}

	[Fact]
	public void StatsPanelShowsThePetAndItsProblems()
	{
		Hatch();
		// Set directly; the panel shows the name in upper case.
		P.namePet = "Dagon";
		Run("click StatsButton");
		Assert.Equal(("DAGON", "0", "infante", "0", "45", "110"), (Txt("PetName"), Txt("Age"), Txt("Stage"), Txt("LevelValue"), Txt("WeightValue"), Txt("IdealWeight")));
		UpdateStaticsPanel stats = Get<UpdateStaticsPanel>("StatsSection(Clone)");
		// Poop and stink are on screen after the hatch, so the panel shows both and its indicator,
		// but no sickness or weight alert.
		Assert.True(stats.indicator.activeSelf && stats.poop.activeSelf && stats.stink.activeSelf);
		Assert.False(stats.sick.activeSelf || stats.weightObese.activeSelf || stats.weightSkinny.activeSelf);
	}

	[Fact]
	public void ABoughtSkinBecomesThePetModel()
	{
		Hatch();
		// Raised so that the 1500-coin skin can be bought.
		GameData.instance.coins = 2000;
		Run("click SkinsButton");
		Assert.Equal(("Spawn", "0"), (Txt("Description"), Txt("CostText")));
		Run("click NextSkin");
		Assert.Equal(("Young god", "Need L1"), (Txt("Description"), Txt("LevelToUnlock")));
		Assert.True(Shown("LockCharacter") && !Shown("ConfirmSkin"));
		Run("show");
		// The show command's output names the lock too.
		Assert.Contains("LockCharacter", Out);
		Run("click NextSkin", "click NextSkin", "click NextSkin", "click NextSkin");
		Assert.Equal(("Golden idol", "1500"), (Txt("Description"), Txt("CostText")));
		Assert.True(Shown("SkinImage5") && Shown("ConfirmSkin") && !Shown("LockCharacter"));
		Text unlock = Get<Text>("LevelToUnlock");
		// Once a skin is unlocked, no enabled "Need" text may remain.
		Assert.False(unlock.enabled && unlock.text.StartsWith("Need"), "an unlocked skin still reads " + unlock.text);
		Run("click ConfirmSkin");
		Assert.True(Shown("Skin5(Clone)") && !Shown(God));
		// Buying takes 1500 coins and records the skin in skinsPurchased.
		Assert.Equal((500, "5#"), (Coins, P.skinsPurchased));
		Relaunch();
		Assert.True(Shown("Skin5(Clone)"));
		Run("click SkinsButton", "click NextSkin", "click NextSkin", "click NextSkin", "click NextSkin", "click NextSkin");
		// An owned skin shows no cost when it is browsed again.
		Assert.False(Shown("Cost"));
	}

	[Fact]
	public void AGiftCodeGivesCoinsAndALevelShownAfterTheReload()
	{
		Hatch();
		Run("click SettingsButton", "set GiftInput 101000", "click GiftButton");
		Assert.Equal("Level 10 + 10000 coins", Txt("GiftMessage"));
		// The reward shows only after the reload, when the level-10 model is spawned.
		Run("click GiftReload");
		Assert.Equal(("11000", "L10"), (Txt("Coins"), Txt("Level")));
		Assert.True(Shown("Cthulhu4(Clone)"));
	}

	[Fact]
	public void SoundAndNotificationSwitchesAreKept()
	{
		Hatch();
		Run("click SettingsButton");
		Assert.Equal((1f, 1f, 1f), (Get<Slider>("SoundSwitch").value, Get<Slider>("NotificationsSwitch").value, Get<Slider>("NotificationsSoundSwitch").value));
		// After the scene is loaded again, the switches still read 0.
		Run("set SoundSwitch 0", "set NotificationsSoundSwitch 0", "click CloseButton", "load Main", "click SettingsButton");
		Assert.Equal((0f, 0f, 0f), (AudioListener.volume, Get<Slider>("SoundSwitch").value, Get<Slider>("NotificationsSoundSwitch").value));
		Run("quit");
		Assert.NotEmpty(Scheduled);
		// With the notification sound off, quitting still schedules notifications, but every one
		// is silent.
		Assert.All(Scheduled, n => Assert.True(n.Silent));
		// Reset by hand, so the launch must restore the muted volume from the stored setting.
		AudioListener.volume = 1f;
		Launch();
		Assert.Equal(0f, AudioListener.volume);
		Run("click SettingsButton");
		Assert.Equal((0f, 0f), (Get<Slider>("SoundSwitch").value, Get<Slider>("NotificationsSoundSwitch").value));
		// With notifications off, quitting schedules none.
		Run("set NotificationsSwitch 0", "quit");
		Assert.Empty(Scheduled);
	}

	[Fact]
	public void CloudSaveConnectsSavesLoadsAndRefusesALowerLevel()
	{
		Hatch();
		Run("click SettingsButton");
		Assert.False(Shown("SavedGamesButton"));
		// Turning the switch on connects within a second and brings up the saved-games button.
		Run("set CloudSaveSwitch 1", "wait 1");
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		// "new" answers the saved-games dialog by creating a save, logged as save1.
		Run("click SavedGamesButton", "new");
		Assert.Contains("Saved games: saved save1", Out);
		P.namePet = "Dagon";
		GameData.instance.coins = 5;
		// Loading save1 restores the saved name and coins over the changes made above.
		Run("click SavedGamesButton", "save1");
		Assert.Equal(("CTHULHU", 1000), (P.namePet, Coins));
		P.level = 2;
		// A save below the current level is refused with an error, and the level stays 2.
		Run("click SavedGamesButton", "save1");
		Assert.Contains("Message: Error: Your actual level is higher", Out);
		Assert.Equal(2, P.level);
		Run("quit");
		// Disconnected by hand, so the launch itself must reconnect from the stored switch.
		GooglePlayConnection.Instance.Disconnect();
		Launch();
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		Run("click SettingsButton", "set CloudSaveSwitch 0");
		Assert.Equal(GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);
		Assert.False(Shown("SavedGamesButton"));
	}

	[Fact]
	public void TextsFollowTheSystemLanguageUntilALanguageIsChosen()
	{
		// A Spanish system culture set before the first launch gives Spanish texts.
		CultureInfo.CurrentCulture = new CultureInfo("es-ES");
		Hatch();
		Run("click FoodButton");
		Assert.Equal("Comida", Txt("Title"));
		// Choosing English overrides the system language and is kept across a relaunch.
		Run("click SettingsButton", "click EnglishButton", "wait 0.1");
		Assert.Equal("Settings", Txt("Title"));
		Relaunch();
		Run("click FoodButton");
		Assert.Equal("Food", Txt("Title"));
	}

	[Fact]
	public void AMiniGameOpensThroughEmptyAndComesBackToThePet()
	{
		Hatch();
		Pet pet = P;
		Run("click MiniGamesButton", "click StickButton");
		// The mini-game is reached through the Empty scene; afterwards the scene and loadScene
		// both read Title.
		Assert.Equal(("Title", "Title"), (Scene, GameData.instance.loadScene));
		Run("click PlayButton", "click PauseButton", "click QuitButton");
		Assert.Equal(("Main", "Main"), (Scene, GameData.instance.loadScene));
		// Quitting the mini-game returns to Main with the same Pet object, not a new one.
		Assert.Same(pet, P);
		Assert.True(Shown(God) && !Shown("StartPanel"));
	}

	[Fact]
	public void BannersFollowTheMenusAndTheUnpaidStoreRemovesNothing()
	{
		Hatch();
		AdMobBanner top = Get<AdMobBanner>("TopBanner");
		Run("click FoodButton");
		// The top banner hides while a menu is open, shows again in a food panel, and gives way to
		// the interstitial on confirm.
		Assert.False(top.isShowing);
		Run("click FishButton");
		Assert.True(top.isShowing);
		Run("click ConfirmButton");
		Assert.True(Get<AdMobBannerInterstitial>("Interstitial").isShowing && !top.isShowing);
		Run("click StoreButton");
		Assert.True(Shown("RemoveAdsBuy"));
		Assert.False(Shown("RemoveAdsBought"));
		// Without a payment the purchase fails and no flag is stored, so the ads manager is still
		// there after a relaunch.
		Run("click RemoveAdsBuy");
		Assert.Contains("Store: purchase failed, nothing was paid", Out);
		Assert.False(PlayerPrefs.HasKey("removeAdsWasPurchased"));
		Relaunch();
		Assert.False(GameData.instance.removeAdsWasPurchased);
		Assert.True(Get<AdsManager>("AdsManager") != null);
	}

	[Fact]
	public void EvolutionPointsShowForAMomentAndFillTheLevelBar()
	{
		Hatch();
		float bar = P.levelBar;
		Run("click EvolutionButton", "wait 1.1");
		// Right after the hatch, 10 witnesses are alive with poop and stink on screen: (10-1-1)/10
		// = 0.8.
		Assert.Equal("+0.8", Txt("EvolutionPoints"));
		Assert.Equal(bar + 0.8f, P.levelBar, 2);
		// The points text is gone within two more seconds.
		Run("wait 2");
		Assert.False(Shown("EvolutionPoints"));
	}

	[Fact]
	public void EscapeAndShutdownSaveAndLeaveAndTheLinksOpen()
	{
		Hatch();
		Run("click SettingsButton", "click RateButton", "click WebButton");
		// The rate and web buttons log the links they open.
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=", Out);
		Assert.Contains("open url: https://example.org/old-god-pet", Out);
		// Escape quits and saves the pet's name.
		Run("key Escape");
		Assert.True(Engine.quitRequested);
		Assert.Equal("CTHULHU", PlayerPrefs.GetString("namePet"));
		Launch();
		Run("click SettingsButton", "click ShutdownButton");
		Assert.True(Engine.quitRequested);
		// Each quit writes one marker, so the two quits leave two.
		Assert.Equal(2, Out.Split("-- QUIT --").Length - 1);
	}

	[Fact]
	public void SceneDressingFollowsTheClockAndTidiesUp()
	{
		int hour = DateTime.Now.Hour;
		Launch();
		// Night before 6 and from 20, Afternoon before 8 and from 18, Day otherwise; exactly one
		// sky object is shown.
		string sky = hour < 6 || hour >= 20 ? "Night" : hour < 8 || hour >= 18 ? "Afternoon" : "Day";
		Assert.Equal(new[] { sky }, new[] { "Day", "Afternoon", "Night" }.Where(Shown));
		// The tree shows only on one calendar day.
		Assert.Equal(DateTime.Today.Month == 12 && DateTime.Today.Day == 24, Shown("ChristmasTree"));
		Assert.Equal(new Vector3(0.5625f, 1f, 1f), Get<Transform>("Background").localScale);
		Assert.Contains(Get<SpriteRenderer>("Background").sprite.name, new[] { "Temple", "Abyss" });
		Run("click InvokeButton", "wait 0.5");
		Assert.False(Shown("StartPanel"));
		// The camera shakes during the invoke and is back at zero about a second later, with the
		// egg's shake component disabled.
		Assert.NotEqual(Vector3.zero, Camera.main.transform.localPosition);
		Run("wait 1", "send Egg PlayBreathSound");
		Assert.Equal(Vector3.zero, Camera.main.transform.localPosition);
		Assert.False(Get<ShakeCameraTouch>("Egg").enabled);
		Assert.Equal("breath", Get<AudioSource>("Egg").played.Last());
		Run("send Egg StarLiving", $"send {God} PlayFemaleScream");
		Assert.Equal("girl-scream", Get<AudioSource>(God).played.Last());
		// The clean effect lasts between 1.9 and 2.1 seconds.
		Run("send Poop OnTouchDown", "wait 1.9");
		Assert.True(Shown("CleanEffect(Clone)"));
		Run("wait 0.2");
		Assert.False(Shown("CleanEffect(Clone)"));
		Run("click FoodButton");
		Assert.Equal(new Vector2(100f, 400f), Get<AutoGridLayout>("Grid").cellSize);
	}
}
