/*
 * Checks the pet's rules one at a time. Each test sets fields on the hatched pet and calls its
 * logic methods directly with a number of elapsed seconds, or types commands where the rule shows
 * on screen. Theories pin each threshold from both sides. The worked numbers in the assertions
 * follow from the step intervals that the first test fixes.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules under the pet game's jobs: timers, thresholds, orders, caps and refusals.</summary>
public class PetRuleTests : PetTest
{
	[Fact]
	public void EachTimerStepsExactlyAtItsInterval()
	{
		Hatch();
		Pet p = P;
		p.hungerBar = p.energyBar = p.healthBar = p.happinessBar = 50;
		p.hungerTimeCouter = p.energyTimeCounter = p.healthTimeCounter = p.happinessTimeCounter = p.ageTimeCounter = 0;
		p.poopOnScreenTimeCounter = p.stinkOnScreenTimeCounter = 0;
		// Ticks one second short of the interval and expects no change, then the last second and
		// expects one step. This relies on the counters being reset to 0 above.
		void Check(Action<int> tick, Func<int> read, int every, int step)
		{
			int before = read();
			tick(every - 1);
			Assert.Equal(before, read());
			tick(1);
			Assert.Equal(before + step, read());
		}
		Check(b => p.HungerLogic(b), () => p.hungerBar, 250, -1);
		Check(p.EnergyLogic, () => p.energyBar, 240, -1);
		Check(p.HappinessLogic, () => p.happinessBar, 220, -1);
		Check(b => p.HealthLogic(b), () => p.healthBar, 310, -2); // poop and stink on screen
		// One age point every 43200 s.
		Check(p.AgeLogic, () => p.age, 43200, 1);
		(p.poopOnScreen, p.stinkOnScreen) = (0, 0);
		// Poop and stink were reset to 0 just before, so their own increments show.
		Check(b => p.PoopLogic(b), () => p.poopOnScreen, 53200, 1);
		Check(b => p.StinkLogic(b), () => p.stinkOnScreen, 33200, 1);
		p.state = Pet.enState.sleeping;
		// Asleep, health loses nothing and stays 48, even with poop and stink on screen.
		p.HealthLogic(310);
		Assert.Equal(48, p.healthBar);
		(p.state, p.healthBar) = (Pet.enState.idle, 2);
		// 2-2 reaches 0, which makes the pet sick.
		p.HealthLogic(310);
		Assert.Equal((0, 1), (p.healthBar, p.sick));
	}

	[Theory]
	[InlineData(Pet.enState.idle, 50, 0, 49)]
	[InlineData(Pet.enState.sleeping, 50, 0, 70)]
	[InlineData(Pet.enState.sleeping, 0, 0, 49)]
	[InlineData(Pet.enState.sleeping, 50, 1, 48)]
	public void EnergyComesBackOnlyInAFedHealthySleep(Pet.enState state, int hunger, int sick, int energy)
	{
		Hatch();
		(P.state, P.hungerBar, P.sick, P.energyBar, P.energyTimeCounter) = (state, hunger, sick, 50, 0);
		// Only a sleeping pet that is fed and not sick gains +20 per 240 s. At hunger 0 it loses
		// one point like an idle pet, and when sick it loses two.
		P.EnergyLogic(240);
		Assert.Equal(energy, P.energyBar);
	}

	[Theory]
	[InlineData(85, 0, Pet.enMoodState.exited)]
	[InlineData(84, 0, Pet.enMoodState.happy)]
	[InlineData(60, 0, Pet.enMoodState.happy)]
	[InlineData(59, 0, Pet.enMoodState.none)]
	[InlineData(50, 0, Pet.enMoodState.none)]
	[InlineData(49, 0, Pet.enMoodState.sad)]
	[InlineData(34, 0, Pet.enMoodState.sad)]
	[InlineData(33, 0, Pet.enMoodState.angry)]
	[InlineData(100, 1, Pet.enMoodState.sad)]
	public void MoodFollowsTheMeanOfTheBarsUnlessSick(int bars, int sick, Pet.enMoodState mood)
	{
		Hatch();
		P.hungerBar = P.energyBar = P.healthBar = P.happinessBar = bars;
		P.sick = sick;
		// Mean thresholds: 85 and up exited, 60–84 happy, 50–59 none, 34–49 sad, 33 and below
		// angry. A sick pet is sad even with full bars.
		P.MoodLogic();
		Assert.Equal(mood, P.moodState);
	}

	[Fact]
	public void AnAngryPetEatsAtOnceThenEveryEightHoursInTheOrderSeededByHunger()
	{
		Hatch();
		// Bars of 8 make the mood angry. Index 8 is marked eaten first, leaving 9 alive.
		P.hungerBar = P.energyBar = P.healthBar = P.happinessBar = 8;
		P.witnessStatus[8] = 0;
		P.UpdateWitnessAliveCounter();
		P.MoodLogic();
		// The first witness, index 9, is eaten within the first second.
		P.EatWitnessLogic(1);
		Assert.Equal((0, 8), (P.witnessStatus[9], P.witnessAliveCounter));
		// 1 + 28798 + 1 = 28800 s, eight hours, pass before the next witness is eaten; the order
		// wraps from 9 to 0.
		P.EatWitnessLogic(8 * 3600 - 2);
		Assert.Equal(8, P.witnessAliveCounter);
		P.EatWitnessLogic(1);
		Assert.Equal((0, 7), (P.witnessStatus[0], P.witnessAliveCounter));
		// A call in another mood eats nothing. Back to angry, the next call eats index 1 at once.
		P.moodState = Pet.enMoodState.sad;
		P.EatWitnessLogic(1);
		P.moodState = Pet.enMoodState.angry;
		P.EatWitnessLogic(1);
		Assert.Equal((0, 6), (P.witnessStatus[1], P.witnessAliveCounter));
	}

	[Fact]
	public void AFullLevelBarRaisesTheLevelAndTheStageWithANotification()
	{
		Hatch();
		// Level 5 stays at the God stage.
		var stages = new[] { Pet.enStage.Adolescence, Pet.enStage.Prime, Pet.enStage.Elder, Pet.enStage.God, Pet.enStage.God };
		for (int level = 1; level <= 5; level++)
		{
			P.levelBar = 99.9f;
			// 99.9 plus the gain of 1000 s fills the bar, so each call raises one level, resets
			// the bar to 0 and schedules a 60-second notification.
			P.LevelBarLogic(1000, 60);
			Assert.Equal((level, stages[level - 1], 0f), (P.level, P.stage, P.levelBar));
		}
		Assert.Equal(5, Scheduled.Count(n => n.Message == "Your old god grew stronger." && n.Seconds == 60));
		P.witnessStatus = new[] { 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 };
		P.UpdateWitnessAliveCounter();
		// With 3 witnesses alive, 3500 s give 0.3 and raise the witness alert.
		P.LevelBarLogic(3500);
		Assert.Equal((1, 0.3f), (P.witnessAlert, (float)Math.Round(P.levelBar, 4)));
		Run("click CloseButton");
		Assert.True(Shown("WitnessAlert"));
		P.witnessStatus = new int[10];
		P.UpdateWitnessAliveCounter();
		// With none alive, the bar gains nothing and stays 0.3.
		P.LevelBarLogic(3500);
		Assert.Equal(0.3f, P.levelBar, 4);
	}

	[Theory]
	[InlineData(0, 19f, "skinny")]
	[InlineData(0, 20f, "correct")]
	[InlineData(0, 200f, "correct")]
	[InlineData(0, 201f, "obese")]
	[InlineData(2, 59f, "skinny")]
	[InlineData(2, 600f, "correct")]
	[InlineData(5, 1100f, "obese")]
	[InlineData(0, 0f, "skinny")]
	public void WeightAlertsFollowTheRangeOfTheLevel(int level, float weight, string state)
	{
		Hatch();
		P.level = level;
		P.weight = weight - 1f;
		// Stepping up to the tested weight makes the state be worked out again. Level 0 accepts
		// 20–200, level 2 rejects 59 and accepts 600, and level 5 rejects 1100. A weight of 0 also
		// makes the pet sick.
		P.AddWeight(1);
		Assert.Equal((state, state == "correct" ? 0 : 1, weight == 0f ? 1 : 0), (P.weightState, P.weightAlert, P.sick));
		// The show command's output names each alert shown.
		Run("click CloseButton", "show");
		Assert.Equal((state != "correct", weight == 0f), (Out.Contains("WeightAlert"), Out.Contains("SickAlert")));
	}

	[Fact]
	public void CoinsStopAtTheCap()
	{
		Hatch();
		GameData.instance.coins = 999999000;
		// Code 5001 adds 5000 coins (1000→6000 in the gift test below), but here the total stops
		// at 999999888. Taking 888 away then gives 999999000 exactly.
		Run("click SettingsButton", "set GiftInput 5001", "click GiftButton");
		Assert.Equal(999999888, Coins);
		GameData.instance.AddCoins(-888);
		Assert.Equal(999999000, Coins);
	}

	[Fact]
	public void TheOfflineCatchUpStopsAfter4320BlocksOfTenSeconds()
	{
		Hatch();
		Run("quit");
		// Set to 0 so the catch-up's effect on age is exact.
		PlayerPrefs.SetInt("ageTimeCounter", 0);
		LastSavedAgo(TimeSpan.FromDays(3));
		// Three days are 259200 s, but only 4320 blocks of 10 s (43200 s) are replayed. That is
		// exactly one age step, and it leaves the counter near 0.
		Launch();
		Assert.Equal(1, P.age);
		Assert.InRange(P.ageTimeCounter, 0, 20);
	}

	[Fact]
	public void AGiftCodeWorksOnceAndAWrongCodeIsRefused()
	{
		Hatch();
		// The first press adds 5000 coins (1000→6000); the second is refused as used.
		Run("click SettingsButton", "set GiftInput 5001", "click GiftButton", "click GiftButton");
		Assert.Equal(("USED CODE", 6000), (Txt("GiftMessage"), Coins));
		// An unknown code changes nothing.
		Run("set GiftInput 42", "click GiftButton");
		Assert.Equal("WRONG CODE", Txt("GiftMessage"));
		Assert.Equal(6000, Coins);
	}

	[Fact]
	public void ASkinDearerThanTheCoinsIsRefused()
	{
		Hatch();
		// The fifth skin costs 1500, more than the 1000 coins, so the no-money panel opens over
		// the skins section and nothing is bought.
		Run("click SkinsButton", "click NextSkin", "click NextSkin", "click NextSkin", "click NextSkin", "click NextSkin", "click ConfirmSkin");
		Assert.True(Shown("NoMoneyPanel") && Shown("SkinsSection(Clone)"));
		Assert.Equal((1000, 0, ""), (Coins, P.isSelectedSomeSkin, P.skinsPurchased));
	}

	[Theory]
	[InlineData("FoodButton", "FishButton", "hungerBar", 100, "ConfirmNegativeButton")]
	[InlineData("FoodButton", "HumanButton", "coins", 99, "ConfirmNoMoneyButton")]
	[InlineData("FoodButton", "HumanButton", "coins", 100, "ConfirmButton")]
	[InlineData("ActivitiesButton", "PlayButton", "energyBar", 19, "ConfirmNegativeButton")]
	[InlineData("ActivitiesButton", "PlayButton", "energyBar", 20, "ConfirmButton")]
	[InlineData("ActivitiesButton", "MedicineButton", "sick", 0, "ConfirmNegativeButton")]
	[InlineData("ActivitiesButton", "MedicineButton", "sick", 1, "ConfirmButton")]
	public void APanelOffersOnlyTheConfirmItsRulesAllow(string menu, string entry, string field, int value, string button)
	{
		Hatch();
		// Coins live on GameData. The other fields are public Pet fields, set by reflection.
		if (field == "coins") GameData.instance.coins = value;
		else typeof(Pet).GetField(field).SetValue(P, value);
		Run("click " + menu, "click " + entry);
		// Exactly one confirm shows. Fish is refused at full hunger, the human needs 100 coins,
		// play needs 20 energy and medicine needs sickness.
		Assert.Equal(new[] { button }, new[] { "ConfirmButton", "ConfirmNegativeButton", "ConfirmNoMoneyButton" }.Where(Shown));
		// NotReadyText appears only with the no-money button.
		Assert.Equal(button == "ConfirmNoMoneyButton", Shown("NotReadyText"));
	}

	[Fact]
	public void AConfirmedModifierChangesCoinsAndBarsWithinLimitsAndARefusalCostsNothing()
	{
		Hatch();
		(P.hungerBar, P.sick) = (50, 1);
		Run("click FoodButton", "click HumanButton", "click ConfirmButton", "wait 5");
		Assert.Equal((900, 100, 45, 25, 55f), (Coins, P.hungerBar, P.healthBar, P.happinessBar, P.weight));
		// Medicine: 80 coins, health +50 to 95, and the sickness is cured.
		Run("click ActivitiesButton", "click MedicineButton", "click ConfirmButton", "wait 2");
		Assert.Equal((820, 95, 0), (Coins, P.healthBar, P.sick));
		// A refused confirm plays the negative clip, costs nothing and returns the pet to idle.
		Run("click ActivitiesButton", "click MedicineButton", "click ConfirmNegativeButton");
		Assert.Equal("negative", Anim(God));
		Run("wait 4");
		Assert.Equal((820, 95, Pet.enState.idle), (Coins, P.healthBar, P.state));
	}

	// Without the stored flag the purchase was made before the prefs were cleared.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ABoughtRemoveAdsShowsAsBoughtAndTakesTheAdsManagerAway(bool flagStored)
	{
		// The purchase lives in a shared inventory, so the finally block removes it whatever the
		// outcome.
		AndroidInAppPurchaseManager.Client.Inventory.AddPurchase("access_all_features");
		try
		{
			Hatch();
			if (flagStored) PlayerPrefs.SetInt("removeAdsWasPurchased", 1);
			Relaunch();
			// The AdsManager object stays, but it has no AdsManager component.
			Assert.True(GameObject.Find("AdsManager").GetComponent<AdsManager>() == null);
			Run("click StoreButton");
			Assert.True(Shown("RemoveAdsBought") && !Shown("RemoveAdsBuy"));
			Run("click FoodButton", "click FishButton", "click ConfirmButton", "wait 3");
			Assert.Equal((980, 30), (Coins, P.hungerBar));
			// Eating works without the ads manager and logs no ad call or exception.
			Assert.DoesNotContain("Ads:", Out);
			Assert.DoesNotContain("Exception", Out);
		}
		finally { AndroidInAppPurchaseManager.Client.Inventory.RemovePurchase("access_all_features"); }
	}

	[Theory]
	[InlineData(Pet.enState.idle, 1, 1, Pet.enMoodState.happy, "stink")]
	[InlineData(Pet.enState.idle, 0, 1, Pet.enMoodState.happy, "sad")]
	[InlineData(Pet.enState.idle, 0, 0, Pet.enMoodState.angry, "angry")]
	[InlineData(Pet.enState.idle, 0, 0, Pet.enMoodState.exited, "happy")]
	[InlineData(Pet.enState.idle, 0, 0, Pet.enMoodState.none, "idle")]
	[InlineData(Pet.enState.sleeping, 1, 1, Pet.enMoodState.angry, "sleep")]
	[InlineData(Pet.enState.touching, 1, 0, Pet.enMoodState.angry, "surprise")]
	[InlineData(Pet.enState.bathing, 1, 0, Pet.enMoodState.happy, "bath")]
	public void TheModelPlaysItsStateThenStinkThenSicknessThenMood(Pet.enState state, int stink, int sick, Pet.enMoodState mood, string clip)
	{
		Hatch();
		// Stopped so that no timer changes the state set below during the wait.
		P.StopAllPetCoroutines();
		(P.state, P.stinkOnScreen, P.sick, P.moodState) = (state, stink, sick, mood);
		Run("wait 0.05");
		// Clip order: the state comes first (sleep, surprise, bath), then stink, then sickness,
		// then mood (angry; happy for exited; idle for none).
		Assert.Equal(clip, Anim(God));
	}

	[Fact]
	public void ABusyPetIgnoresTouchesASickOneRefusesSleepAndCleaningWakesTheSleeper()
	{
		Hatch();
		// Stink is cleared so that a touch would pet rather than bathe.
		P.stinkOnScreen = 0;
		P.state = Pet.enState.eating;
		// An eating pet ignores the touch and the lamp, and happiness stays 10.
		Run($"send {God} OnTouchDown", "send LightOn OnTouchDown");
		Assert.Equal((Pet.enState.eating, 10), (P.state, P.happinessBar));
		(P.state, P.sick) = (Pet.enState.idle, 1);
		// A sick pet refuses sleep and answers negatively for about 3 seconds before it idles.
		Run("send LightOn OnTouchDown");
		Assert.Equal(Pet.enState.negativeAnswer, P.state);
		Run("wait 3.1");
		Assert.Equal(Pet.enState.idle, P.state);
		P.sick = 0;
		// Cleaning the poop wakes the sleeping pet.
		Run("send LightOn OnTouchDown", "send Poop OnTouchDown");
		Assert.Equal((Pet.enState.idle, 0), (P.state, P.poopOnScreen));
	}

	[Theory]
	[InlineData(10, 0, 0, 0, "+1")]
	[InlineData(4, 1, 1, 1, "+0.1")]
	[InlineData(2, 1, 1, 1, "+0")]
	public void EvolutionPointsAreTheWitnessesLessTheTroublesOverTen(int alive, int poop, int stink, int weightAlert, string shown)
	{
		Hatch();
		// Points are (alive - poop - stink - weightAlert)/10: 10 gives +1, 4-3 = 1 gives +0.1, and
		// 2-3 = -1 shows +0 and adds nothing.
		P.witnessStatus = Enumerable.Range(0, 10).Select(i => i < alive ? 1 : 0).ToArray();
		P.UpdateWitnessAliveCounter();
		(P.poopOnScreen, P.stinkOnScreen, P.weightAlert) = (poop, stink, weightAlert);
		float bar = P.levelBar;
		Run("click EvolutionButton", "wait 1.1");
		Assert.Equal(shown, Txt("EvolutionPoints"));
		Assert.Equal(bar + float.Parse(shown, CultureInfo.InvariantCulture), P.levelBar, 2);
	}

	[Fact]
	public void AResurrectionNeedsItsPrice()
	{
		Hatch();
		P.witnessStatus[2] = 0;
		P.UpdateWitnessAliveCounter();
		// One coin short of the 500 price: no resurrect button, and closing the panel changes
		// nothing.
		GameData.instance.coins = 499;
		Run("click WitnessesButton", "click Witness3");
		Assert.True(Shown("NoMoney") && !Shown("ResurrectButton") && !Shown("ResurrectText"));
		Run("click CloseResurrection");
		Assert.False(Shown("ResurrectionPanel"));
		Assert.Equal((0, 499), (P.witnessStatus[2], Coins));
	}

	[Theory]
	[InlineData("es-ES", "Cargando...")]
	[InlineData("fr-FR", "Chargement...")]
	[InlineData("pt-BR", "Carregando...")]
	[InlineData("it-IT", "Caricamento...")]
	[InlineData("ru-RU", "Загрузка...")]
	[InlineData("en-GB", "Loading...")]
	[InlineData("de-DE", "Loading...")]
	public void TheLoadingTextFollowsTheSystemLanguage(string culture, string text)
	{
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		Hatch();
		GameData.instance.loadScene = "Main";
		// Loading Empty with loadScene set to Main shows the loading text for one frame, then
		// moves on to Main.
		Engine.LoadScene("Empty");
		Text loading = Get<Text>("LoadingText");
		Engine.Frame();
		// German has no text of its own and falls back to English.
		Assert.Equal((text, "Main"), (loading.text, Scene));
	}
}
