/*
 * The pet game's scene: the persistent GameData with its Pet, the interface and its menus, the
 * sections and panels that the menus open, the pet's models and the scene dressing.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void MainScene()
	{
		// The language manager is made first, so that it starts before GameData; it lives under
		// GameData, which keeps it across scenes.
		GameObject languageManager = Obj("LanguageManager");
		Add<LanguageManager>(languageManager);
		// Pet is built as a child of GameData. The language manager is moved under GameData only
		// after creation, so it keeps its earlier place in creation order.
		GameObject gameData = Obj("GameData");
		Add<Pet>(Obj("Pet", gameData));
		languageManager.transform.SetParent(gameData.transform);
		// GameData is added after its Pet child exists and the language manager sits under it.
		Add<GameData>(gameData, g => g.version = "1.0");

		Camera();
		GameObject background = Obj("Background");
		Art(background);
		Box(background, 10f, 10f);
		// The background object is passed to its own scaler, with two named placeholder sprites to
		// choose from.
		Add<BackgroundScaling>(background, b => { b.background = background; b.backgrounds = new System.Collections.Generic.List<Sprite> { new Sprite("Temple"), new Sprite("Abyss") }; });
		GameObject sky = Obj("Sky");
		// All three sky pictures start hidden under Sky; DayNight holds a reference to each of
		// them.
		Add<DayNight>(sky, d => { d.DayGO = Drawn("Day", sky); d.AfternoonGO = Drawn("Afternoon", sky); d.NightGO = Drawn("Night", sky); });
		GameObject decorations = Obj("Decorations");
		Add<SpecialDays>(decorations, s => s.treeChristmas = Drawn("ChristmasTree", decorations));

		GameObject ads = Obj("AdsManager");
		Add<AdsManager>(ads, a =>
		{
			// Each banner component sits on its own child of AdsManager. The field names are kept
			// as the component declares them.
			a.TopBanner = Add<AdMobBanner>(Obj("TopBanner", ads));
			a.BottomBaner = Add<AdMobBanner>(Obj("BottomBanner", ads));
			a.InterstitialBanner = Add<AdMobBannerInterstitial>(Obj("Interstitial", ads));
		});

		GameObject iface = Obj("Interface");
		InterfaceUpdateData data = Add<InterfaceUpdateData>(iface);
		// LevelBarIncrease is made inactive before the labels. The LevelScore label under it is
		// therefore hidden along with it.
		GameObject levelIncrease = Obj("LevelBarIncrease", iface, false);
		data.hungerPercent = Label(iface, "Hunger");
		data.energyPercent = Label(iface, "Energy");
		data.healthPercent = Label(iface, "Health");
		data.happinessPercent = Label(iface, "Happiness");
		data.weightValue = Label(iface, "Weight");
		data.witnessValue = Label(iface, "Witnesses");
		data.coinsValue = Label(iface, "Coins");
		data.levelText = Label(iface, "Level");
		// The level bar's maxValue is set to 100.
		data.levelBar = Add<Slider>(Obj("LevelBar", iface), s => s.maxValue = 100f);
		data.nameValue = Label(iface, "Name");
		data.actualVersion = Label(iface, "Version");
		// Icon makes each alert inactive with placeholder art.
		data.weightAlert = Icon("WeightAlert", iface);
		data.witnessAlert = Icon("WitnessAlert", iface);
		data.sickAlert = Icon("SickAlert", iface);
		data.levelBarIncrease = levelIncrease;
		data.levelScoreUpdate = Label(levelIncrease, "LevelScore");
		Add<InterfaceAnimation>(iface, a => { a.interfaceUpdate = data; a.InterfaceAnimator = Add<Animator>(iface); });
		// The evolution points label is created inside the setter and starts hidden; the next line
		// wires a button to addEvolutionsPoints on this manager.
		EvolutionPointsManager evolution = Add<EvolutionPointsManager>(iface, e => e.evolutionPointsText = Label(iface, "EvolutionPoints", active: false));
		Btn(iface, "EvolutionButton", evolution, "addEvolutionsPoints");

		GameObject menu = Obj("Menu", iface);
		// The menu's own ButtonUIActions serves the close button and is shared with the indicators
		// and pet models below as their interface action.
		ButtonUIActions close = Add<ButtonUIActions>(menu);
		// Listeners run in the order added, so a close click calls ClearAll and then
		// ShowInterface.
		Btn(menu, "CloseButton", close, "ClearAll").onClick.AddPersistentListener(close, "ShowInterface");
		// Every section is built while the array is filled, before the loop makes its buttons.
		foreach (var (name, section) in new (string, GameObject)[] { ("Food", FoodSection()), ("Activities", ActivitiesSection()),
			("Stats", StatsSection()), ("Witnesses", WitnessesSection()), ("Skins", SkinsSection()), ("Store", StoreSection()),
			("Settings", SettingsSection()), ("MiniGames", MiniGamesSection()), ("Rename", RenameSection()) })
		{
			// Opener wires ShowGameObject to the button's own ButtonUIActions. HideInterface is
			// added after it, so a click opens the section first and then hides the interface.
			Button button = Opener(menu, name + "Button", section);
			button.onClick.AddPersistentListener(button.GetComponent<ButtonUIActions>(), "HideInterface");
		}
		// These four are empty root objects with no components.
		foreach (string parent in new[] { "SectionParent", "PanelParent", "EffectParent", "ActionParent" }) Obj(parent);

		GameObject startPanel = Obj("StartPanel", active: false);
		Label(startPanel, "StartText", "Invoke your old god");
		GameObject block = Obj("BlockInterface", active: false);
		Add<OnStartScript>(block, o => { o.ObjectToShow = startPanel; o.hideTheObject = true; });

		GameObject petControlObject = Obj("PetControl");
		PetControl petControl = Add<PetControl>(petControlObject);
		// The list order lines up with the idModifier values that ActionEntry passes: 0 Fish, 1
		// Triton, 2 Human, 3 Play, 4 Medicine. For example, Fish has coinCost -20, hunger +20 and
		// weight +2.
		Add<ModifiersDatabase>(petControlObject, m => m.Modifiers.AddRange(new[] {
			new Modifier { coinCost = -20, hungerValue = 20, weightValue = 2 },
			new Modifier { coinCost = -50, hungerValue = 40, happinessValue = 5, weightValue = 5 },
			new Modifier { coinCost = -100, hungerValue = 60, healthValue = -5, happinessValue = 15, weightValue = 10 },
			new Modifier { energyValue = -20, happinessValue = 20, weightValue = -2 },
			new Modifier { coinCost = -80, healthValue = 50 } }));
		Btn(startPanel, "InvokeButton", petControl, "invokeCthulhu");

		GameObject indicators = Obj("Indicators");
		Add<IndicatorsController>(indicators, i =>
		{
			// LightOn starts active, while LightOff and Poop start inactive. Only Poop gets a
			// clone effect (CleanEffect).
			i.lightOn = Touchable(Obj("LightOn", indicators), TouchElements.enTouchObjects.lightLamp, petControl, close, null);
			i.lightOff = Touchable(Obj("LightOff", indicators, false), TouchElements.enTouchObjects.lightLamp, petControl, close, null);
			i.poop = Touchable(Obj("Poop", indicators, false), TouchElements.enTouchObjects.poop, petControl, close, Effect("CleanEffect"));
		});

		GameObject control = Obj("MainGameControl");
		Add<GameStartSetup>(control, g => { g.StartPanel = startPanel; g.Interface = iface; g.BlockInterface = block; });
		Add<UnionSaveManager>(control);
		Add<UnionStoreManager>(control);
		Add<CthulhuSceneManager>(control);
		Add<MainGameManager>(control);

		// Models: the five evolutions by level, then the shop's own skins.
		petControl.evolutionContainer = Obj("EvolutionContainer", petControlObject).transform;
		// These fields are filled late; the Touchable calls above only store the PetControl
		// reference.
		petControl.interfaceUpdateData = data;
		petControl.invokePanel = startPanel;
		GameObject bath = Effect("BathEffect");
		// The array holds seven models. Indices 0 to 4 use prefabs Cthulhu0 to Cthulhu4, and 5 and
		// 6 use Skin5 and Skin6, because the index keeps counting.
		petControl.evolutions = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// All seven models are cthulhu touch objects, and all share the one BathEffect prefab
			// made above.
			GameObject model = Touchable(Prefab(i < 5 ? "Cthulhu" + i : "Skin" + i), TouchElements.enTouchObjects.cthulhu, petControl, close, bath);
			Add<Animator>(model);
			Add<PetAnimatorStatus>(model);
			Add<AudioSource>(model);
			Add<AnimationSound>(model, a => { a.eatSound = Clip("eat"); a.screemSound = Clip("scream"); a.girlScreamSound = Clip("girl-scream");
				a.blinkSound = Clip("blink"); a.breathSound = Clip("breath"); a.bitSound = Clip("bite"); a.punchSound = Clip("punch"); a.negativeSound = Clip("negative"); });
			petControl.evolutions[i] = model;
		}
		petControl.petBorn = Prefab("Hatch");
		// Egg is a child of the Hatch prefab, so it stays out of the scene with it.
		GameObject egg = Obj("Egg", petControl.petBorn);
		Art(egg);
		Add<Animator>(egg);
		Add<AudioSource>(egg);
		Add<PetBorn>(egg, p => { p.blinkSound = Clip("blink"); p.breathSound = Clip("breath"); });
		// The shake lasts 1 unit of shakeTime with an amount of 0.1.
		Add<ShakeCameraTouch>(egg, s => { s.shakeTime = 1f; s.shakeAmount = 0.1f; });
	}

	// A hidden picture that a script shows.
	static GameObject Drawn(string name, GameObject parent)
	{
		// The picture is made inactive before its art is added.
		GameObject go = Obj(name, parent, false);
		Art(go);
		return go;
	}

	static GameObject Touchable(GameObject go, TouchElements.enTouchObjects kind, PetControl petControl, ButtonUIActions close, GameObject effect)
	{
		Art(go);
		Add<TouchElements>(go, t => { t.touchElements = kind; t.petControl = petControl; t.buttonUIActionInInterface = close; });
		// Only a non-null effect adds a ButtonUIActions to clone; the light switches get none.
		if (effect != null) Add<ButtonUIActions>(go, b => b.GameObjectToClone = effect);
		return go;
	}

	// A particle effect that removes itself when it has played.
	static GameObject Effect(string name)
	{
		GameObject effect = Prefab(name, "Effect");
		// Each effect prefab is tagged Effect, with a 2-second particle duration plus the
		// component that removes it.
		Add<ParticleSystem>(effect, p => p.duration = 2f);
		Add<AutoDestroyParticleSystem>(effect);
		return effect;
	}

	static GameObject Section(string name, string nameID)
	{
		GameObject section = Prefab(name, "Section");
		// The title text is empty, and the given nameID attaches a CanvasTranslator.
		Label(section, "Title", nameID: nameID);
		return section;
	}

	// A button that clones a section, panel or action into its parent, as the menus do.
	static Button Opener(GameObject parent, string name, GameObject clone, bool clearAll = false)
	{
		GameObject go = Obj(name, parent);
		// ClearAllOnStart is false unless requested; ActionEntry's confirm buttons request it.
		ButtonUIActions open = Add<ButtonUIActions>(go, b => { b.GameObjectToClone = clone; b.ClearAllOnStart = clearAll; });
		Button button = Add<Button>(go);
		button.onClick.AddPersistentListener(open, "ShowGameObject");
		return button;
	}

	// A menu entry that opens a food or activity panel; its confirm button runs the action.
	static void ActionEntry(GameObject section, string name, int id, ModifierValuesPet.enEventAction type, System.Action<FoodAndActivitiesPanel> check)
	{
		GameObject panel = Prefab(name + "Panel", "Panel");
		Label(panel, "Title", name);
		GameObject action = Prefab(name + "Action", "Action");
		// autoStart is set, and the action is destroyed after 8 seconds.
		Add<ModifierValuesPet>(action, m => { m.idModifier = id; m.autoStart = true; m.ActionType = type; });
		Add<DestroyGameObjectInSeconds>(action, d => d.DestroyInSeconds = 8);
		// Each call makes its own NegativeAction prefab, so the five entries get five separate
		// ones, each destroyed after 3 seconds.
		GameObject negative = Prefab("NegativeAction", "Action");
		Add<ModifierValuesPet>(negative, m => m.ActionType = ModifierValuesPet.enEventAction.negative);
		Add<DestroyGameObjectInSeconds>(negative, d => d.DestroyInSeconds = 3);
		Add<FoodAndActivitiesPanel>(panel, p =>
		{
			p.idModifier = id;
			p.coinCost = Label(panel, "Cost");
			p.hungerValue = Label(panel, "HungerValue");
			p.energyValue = Label(panel, "EnergyValue");
			p.healthValue = Label(panel, "HealthValue");
			p.happinessValue = Label(panel, "HappinessValue");
			p.weightValue = Label(panel, "WeightValue");
			p.ConfirmButton = Opener(panel, "ConfirmButton", action, true).gameObject;
			p.ConfirmNegativeButton = Opener(panel, "ConfirmNegativeButton", negative, true).gameObject;
			// The no-money entry is a translated label, not a button.
			p.ConfirmNoMoneyButton = Label(panel, "ConfirmNoMoneyButton", nameID: "NO_MONEY").gameObject;
			p.readyText = Label(panel, "ReadyText", nameID: "READY", active: false).gameObject;
			p.notReadyText = Label(panel, "NotReadyText", nameID: "NOT_READY", active: false).gameObject;
			// The per-entry callback runs last, after the shared fields are set. It switches on
			// one check: food for the three foods, energy for Play, health for Medicine.
			check(p);
		});
		// The menu entry's button opens the panel built above.
		Opener(section, name + "Button", panel);
	}

	static GameObject FoodSection()
	{
		GameObject section = Section("FoodSection", "FOOD");
		GameObject grid = Obj("Grid", section);
		// The grid is given a 300 by 400 rect; the witness grid below uses 300 by 500.
		Add<AutoGridLayout>(grid, g => g.rectTransform.rect = new Rect(0f, 0f, 300f, 400f));
		ActionEntry(grid, "Fish", 0, ModifierValuesPet.enEventAction.eating, p => p.checkFood = true);
		ActionEntry(grid, "Triton", 1, ModifierValuesPet.enEventAction.eating, p => p.checkFood = true);
		ActionEntry(grid, "Human", 2, ModifierValuesPet.enEventAction.eating, p => p.checkFood = true);
		return section;
	}

	static GameObject ActivitiesSection()
	{
		GameObject section = Section("ActivitiesSection", "ACTIVITIES");
		ActionEntry(section, "Play", 3, ModifierValuesPet.enEventAction.playing, p => p.checkEnergy = true);
		ActionEntry(section, "Medicine", 4, ModifierValuesPet.enEventAction.injection, p => p.checkHealth = true);
		return section;
	}

	static GameObject StatsSection()
	{
		GameObject section = Section("StatsSection", "STATS");
		// Indicator starts inactive, and the five status icons under it start inactive too.
		GameObject indicator = Obj("Indicator", section, false);
		Add<UpdateStaticsPanel>(section, u =>
		{
			u.name = Label(section, "PetName");
			u.edad = Label(section, "Age");
			u.status = Label(section, "Stage");
			u.level = Label(section, "LevelValue");
			u.weight = Label(section, "WeightValue");
			u.weightIdeal = Label(section, "IdealWeight");
			u.indicator = indicator;
			u.weightObese = Icon("Obese", indicator);
			u.weightSkinny = Icon("Skinny", indicator);
			u.stink = Icon("Stink", indicator);
			u.poop = Icon("Poop", indicator);
			u.sick = Icon("Sick", indicator);
		});
		return section;
	}

	static GameObject WitnessesSection()
	{
		GameObject section = Section("WitnessesSection", "WITNESSES");
		UpdateWitnessStatus status = Add<UpdateWitnessStatus>(section);
		GameObject rename = Obj("RenameWitnessPanel", section, false);
		GameObject resurrect = Obj("ResurrectionPanel", section, false);
		GameObject grid = Obj("WitnessGrid", section);
		Add<AutoGridLayout>(grid, g => g.rectTransform.rect = new Rect(0f, 0f, 300f, 500f));
		// Ids run 0 to 9, while the object names and field names run Witness1 to Witness10.
		for (int i = 0; i < 10; i++)
		{
			int id = i;
			GameObject entry = Obj("Witness" + (i + 1), grid);
			Label(entry, "Name");
			Icon("Eaten", entry);
			Icon("Alive", entry);
			WitnessButtonAction open = Add<WitnessButtonAction>(entry, w => { w.WitnessId = id; w.RenameWitnessPanel = rename; w.ResurrectionPanel = resurrect; });
			Add<Button>(entry).onClick.AddPersistentListener(open, "ShowWindow");
			// This looks up a public field named witness1 to witness10 on UpdateWitnessStatus; a
			// missing field makes GetField return null and SetValue throw.
			typeof(UpdateWitnessStatus).GetField("witness" + (i + 1)).SetValue(status, entry);
		}
		RenameWitnessNamePanel renamePanel = Add<RenameWitnessNamePanel>(rename, r => { r.renameInput = Field(rename, "RenameInput"); r.placeHolder = Label(rename, "Placeholder"); });
		// Listeners run in order: Confirm, then RefreshStatus, then the panel hides itself.
		Closing(Btn(rename, "ConfirmRename", renamePanel, "Confirm"), status, rename);
		ResurrectionWitnessPanel resurrectPanel = Add<ResurrectionWitnessPanel>(resurrect, r =>
		{
			r.cost = 500;
			r.titleWitness = Label(resurrect, "WitnessName");
			r.ResurrectionText = Label(resurrect, "ResurrectText", "Bring back for 500 coins?").gameObject;
			r.NoMoneyResurrection = Label(resurrect, "NoMoney", nameID: "NO_MONEY").gameObject;
		});
		resurrectPanel.confirmButton = Closing(Btn(resurrect, "ResurrectButton", resurrectPanel, "Resurrect"), status, resurrect).gameObject;
		// SetActive is called with the string argument "false".
		Btn(resurrect, "CloseResurrection", resurrect, "SetActive", "false");
		return section;
	}

	// After its own call the button refreshes the witness list and closes its panel.
	static Button Closing(Button button, UpdateWitnessStatus status, GameObject panel)
	{
		button.onClick.AddPersistentListener(status, "RefreshStatus");
		button.onClick.AddPersistentListener(panel, "SetActive", "false");
		return button;
	}

	static GameObject SkinsSection()
	{
		GameObject section = Section("SkinsSection", "SKINS");
		string[] descriptions = { "Spawn", "Young god", "Prime god", "Elder god", "God of gods", "Golden idol", "Deep one" };
		SkinSelectorManager shop = Add<SkinSelectorManager>(section);
		shop.SkinsImages = new GameObject[descriptions.Length];
		for (int i = 0; i < descriptions.Length; i++)
		{
			int id = i;
			GameObject image = Obj("SkinImage" + i, section, false);
			Art(image);
			Add<SkinData>(image, d => { d.description = descriptions[id]; d.indexPosition = id; d.isEvolution = id < 5;
				// Evolutions 0 to 4 unlock at their own index and cost index times 200, so id 3
				// needs level 3 and costs 600. Skins 5 and 6 unlock at levels 0 and 1 and cost
				// 1500 and 3000.
				d.LevelToUnlock = id < 5 ? id : id - 5; d.CostSkin = id < 5 ? id * 200 : 1500 * (id - 4); });
			shop.SkinsImages[i] = image;
		}
		shop.NoMoneyPanel = Obj("NoMoneyPanel", section, false);
		Label(shop.NoMoneyPanel, "NoMoneyText", nameID: "NO_MONEY");
		Btn(shop.NoMoneyPanel, "CloseNoMoney", shop.NoMoneyPanel, "SetActive", "false");
		shop.description = Label(section, "Description");
		shop.costSkinObject = Obj("Cost", section);
		shop.costSkin = Label(shop.costSkinObject, "CostText");
		shop.levelToUnlock = Label(section, "LevelToUnlock");
		shop.LockCharacter = Icon("LockCharacter", section);
		shop.LockImage = Icon("LockImage", section);
		// ConfirmBtn is wired to SetSkin; the next two buttons page through SkinsImages.
		shop.ConfirmBtn = Btn(section, "ConfirmSkin", shop, "SetSkin").gameObject;
		Btn(section, "NextSkin", shop, "ShowNextSkin");
		Btn(section, "PreviousSkin", shop, "ShowPreviousSkin");
		return section;
	}

	static GameObject StoreSection()
	{
		GameObject section = Section("StoreSection", "STORE");
		StoreButtons store = Add<StoreButtons>(section);
		store.Loading = Obj("Loading", section, false);
		// The "Ads removed" label starts hidden next to the buy button.
		store.RemoveAdsBought = Label(section, "RemoveAdsBought", "Ads removed", active: false).gameObject;
		store.RemoveAdsBuy = Btn(section, "RemoveAdsBuy", store, "OnClickRemoveAdsButton").gameObject;
		Label(store.RemoveAdsBuy, "Text", nameID: "REMOVE_ADS");
		return section;
	}

	static GameObject SettingsSection()
	{
		GameObject section = Section("SettingsSection", "SETTINGS");
		SettingControl settings = Add<SettingControl>(section);
		// Each switch is a Slider whose onValueChanged calls the named setter.
		settings.generalSound = Switch(section, "SoundSwitch", settings, "SetGeneralSound");
		settings.notifications = Switch(section, "NotificationsSwitch", settings, "SetNotifications");
		settings.notificationsSound = Switch(section, "NotificationsSoundSwitch", settings, "SetNotificationsSounds");
		settings.cloudSaveEnable = Switch(section, "CloudSaveSwitch", settings, "SetEnableCloudSave");
		settings.enableCloudSaveButton = Btn(section, "SavedGamesButton", settings, "SaveGameUI").gameObject;
		Btn(section, "DeepSleepButton", settings, "DeepSleep");
		Btn(section, "ShutdownButton", settings, "ShutdownApp");
		SetLanguageButton language = Add<SetLanguageButton>(section);
		Btn(section, "EnglishButton", language, "SetLanguage", "English");
		Btn(section, "SpanishButton", language, "SetLanguage", "Spanish");
		SocialMedia social = Add<SocialMedia>(section, m => m.urlStringLang = "https://example.org/old-god-pet");
		Btn(section, "RateButton", social, "RateUsURL");
		// GoToURL is called with an empty string argument.
		Btn(section, "WebButton", social, "GoToURL", "");
		GiftCodeManager gift = Add<GiftCodeManager>(section, g => { g.codeInput = Field(section, "GiftInput"); g.message = Label(section, "GiftMessage"); });
		Btn(section, "GiftButton", gift, "SetCode");
		Btn(section, "GiftReload", gift, "ReloadScene");
		return section;
	}

	static GameObject MiniGamesSection()
	{
		GameObject section = Section("MiniGamesSection", "MINIGAMES");
		CthulhuSceneManager scenes = Add<CthulhuSceneManager>(section);
		// Each button loads a scene by its registered name; Title opens the stick game.
		Btn(section, "StickButton", scenes, "LoadScene", "Title");
		Btn(section, "SwipeButton", scenes, "LoadScene", "Swipe");
		Btn(section, "RoguelikeButton", scenes, "LoadScene", "Roguelike");
		return section;
	}

	static GameObject RenameSection()
	{
		GameObject section = Section("RenameSection", "RENAME");
		// The name field and its placeholder label are children of the section.
		UpdatePetName rename = Add<UpdatePetName>(section, u => { u.namePet = Field(section, "NameInput"); u.placeHolder = Label(section, "Placeholder"); });
		Btn(section, "ConfirmName", rename, "UpdateName");
		return section;
	}
}
