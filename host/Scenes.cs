/*
 * Builds each scene from code when Host loads it: Menu for scene 0 and Level for a level number.
 * Both make GameObjects through the small Make helpers, fill the scripts' fields and add listeners
 * that call the scripts' methods. Host's imgui flag picks the IMGUI scripts or the panel-based
 * ones, and its tap and keyboard flags pick how the hero moves. Objects made without a parent are
 * roots, so their names begin the paths Host's Find walks; dialogs keep their content under an
 * inner Panel. A level's colours, exit target and tutorial text all follow from its number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code in place of scene files: the objects with the names that the
/// scripts look up, their fields as a scene would set them and the listeners it would wire.
/// Scene 0 is the menu; scenes 1 to 40 are one small level each.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The level time given to either kind of HUD.
	/// </summary>
	public const float TimeForLevel = 30f;

	/// <summary>
	/// Level n takes its first colour at place n mod 6 and its second at the next place: level 1
	/// gets Green and Orange, level 5 gets Yellow and Blue.
	/// </summary>
	private static readonly GameColor[] palette = { GameColor.Blue, GameColor.Green, GameColor.Orange, GameColor.Purple, GameColor.Red, GameColor.Yellow };

	public static void Menu(Host host)
	{
		// The menu's camera stays at height 0; a level's camera uses GameManager's camera height.
		MakeCamera(0f);
		if (host.imgui)
		{
			// The IMGUI menu gets a new skin, styles, textures and clips, each with a name of its
			// own.
			MainMenu menu = Make("MainMenu", null).AddComponent<MainMenu>();
			menu.guiSkin = new GUISkin();
			menu.titleStyle = new GUIStyle { name = "title" };
			menu.titleTexture = new Texture2D(1, 1) { name = "title" };
			menu.lockedTexture = new Texture2D(1, 1) { name = "lock" };
			menu.notAvailableAudioClip = Clip("notAvailable", 1f);
			menu.clickingAudioClip = Clip("click", 1f);
		}
		else
		{
			MenuPanels();
		}

		// The AudioSource beside MusicPlayer lets Host's screen show the clip and whether it
		// plays; the three songs last 95, 120 and 80 seconds.
		MusicPlayer music = Make("MusicPlayer", null, typeof(AudioSource)).AddComponent<MusicPlayer>();
		music.Playlist = new List<AudioClip> { Clip("song1", 95f), Clip("song2", 120f), Clip("song3", 80f) };
		Make("OnlineShop", null, typeof(OnlineShop));

		GameObject hero = Make("MainMenuHero", null, typeof(Animator));
		// The Wave state lasts 2 seconds; the Body child carries the renderer.
		hero.GetComponent<Animator>().stateLengths["Wave"] = 2f;
		hero.AddComponent<MainMenuHero>();
		Make("Body", hero.transform, typeof(Renderer));

		DevelopingConsole console = Make("DevelopingConsole", null).AddComponent<DevelopingConsole>();
		// The console panel starts hidden; the two root buttons show or hide it and refresh its
		// text.
		console.consolePanel = MakePanel("consolePanel", null, false);
		console.consoleText = MakeLabel("consoleText", console.consolePanel.transform, string.Empty);
		MakeButton("ConsoleButton", null, "Console", console.ToggleConsolePanel);
		MakeButton("RefreshButton", null, "Refresh", console.RefreshConsole);
	}

	private static void MenuPanels()
	{
		MainMenuNew menu = Make("MainMenu", null).AddComponent<MainMenuNew>();
		menu.notAvailableAudioClip = Clip("notAvailable", 1f);
		menu.clickingAudioClip = Clip("click", 1f);
		menu.levelMenuButtonsList = new List<GameObject>();
		// LivesButton gets a null text, so it has no Text child and livesText is its only label,
		// at the path LivesButton/livesText.
		menu.livesText = MakeLabel("livesText", MakeButton("LivesButton", null, null, menu.LivesButtonClicked).transform, string.Empty);

		// Only the main panel starts active; the menu's own methods show the other panels.
		menu.mainMenuPanel = MakePanel("mainMenuPanel", null, true);
		// An empty string still makes a Text child, so each of these buttons prints an empty label
		// on the screen.
		MakeButton("StartGameButton", menu.mainMenuPanel.transform, string.Empty, menu.showStartGameMenu);
		MakeButton("LeaderboardsButton", menu.mainMenuPanel.transform, string.Empty, menu.showLeaderboards);
		MakeButton("OptionsButton", menu.mainMenuPanel.transform, string.Empty, menu.showOptionsMenu);
		MakeButton("AchievementsButton", menu.mainMenuPanel.transform, string.Empty, menu.showAchievements);

		menu.startGameMenuPanel = MakePanel("startGameMenuPanel", null, false);
		MakeButton("VeryEasyModeButton", menu.startGameMenuPanel.transform, string.Empty, menu.showVeryEasyMenu);
		MakeButton("EasyModeButton", menu.startGameMenuPanel.transform, string.Empty, menu.showEasyMenu);
		MakeButton("NormalModeButton", menu.startGameMenuPanel.transform, string.Empty, menu.showNormalMenu);
		MakeButton("HardModeButton", menu.startGameMenuPanel.transform, string.Empty, menu.showHardMenu);
		MakeButton("BackToMenuButton", menu.startGameMenuPanel.transform, string.Empty, menu.showMainMenu);

		menu.levelsMenuPanel = MakePanel("levelsMenuPanel", null, false);
		MakeLabel("currentDifficultyText", menu.levelsMenuPanel.transform, string.Empty);
		MakeButton("BackButton", menu.levelsMenuPanel.transform, string.Empty, menu.showStartGameMenu);

		// The prefab is an asset, not an object of the scene.
		GameObject prefab = Make("LevelButton", null, typeof(RectTransform), typeof(Button), typeof(ButtonVariables));
		MakeLabel("Text", prefab.transform, string.Empty);
		Make("LockedImage", prefab.transform, typeof(RectTransform), typeof(Image));
		Engine.roots.Remove(prefab);
		menu.levelMenuButtonPrefab = prefab;

		menu.optionsMenuPanel = MakePanel("optionsMenuPanel", null, false);
		Transform options = menu.optionsMenuPanel.transform;
		MakeButton("MusicButton", options, string.Empty, menu.toggleMusic);
		MakeButton("SoundsButton", options, string.Empty, menu.toggleSounds);
		MakeButton("JoystickButton", options, string.Empty, menu.toggleJoystick);
		// These lambdas pass true, so the buttons only open their dialogs; the Back buttons of
		// those dialogs pass false.
		MakeButton("ConnectionButton", options, string.Empty, () => menu.ToggleConnectionModePanel(true));
		MakeButton("LanguageButton", options, string.Empty, () => menu.ToggleLanguagePanel(true));
		MakeButton("BackToMenuButton", options, string.Empty, menu.backFromOptionsMeu);

		// MakeDialog gives back the inner Panel, so these buttons sit at paths such as
		// connectionModePanel/Panel/onlineButton.
		Transform panel = MakeDialog("connectionModePanel", out menu.connectionModePanel);
		MakeButton("onlineButton", panel, string.Empty, () => menu.ToggleOnlineModePanel(true));
		MakeButton("offlineButton", panel, string.Empty, () => menu.ToggleOfflineModePanel(true));
		panel = MakeDialog("onlineModePanel", out menu.onlineModePanel);
		panel.Find("titleText").GetComponent<Text>().text = "Play online: your progress is kept with Google Play.";
		// OK first records the mode, then closes its own dialog and then the connection dialog
		// beneath it.
		MakeButton("OKButton", panel, "OK", () => { menu.SelectConnectionMode(true); menu.ToggleOnlineModePanel(false); menu.ToggleConnectionModePanel(false); });
		MakeButton("BackButton", panel, "Back", () => menu.ToggleOnlineModePanel(false));
		panel = MakeDialog("offlineModePanel", out menu.offlineModePanel);
		panel.Find("titleText").GetComponent<Text>().text = "Play offline: your progress is kept on this device.";
		MakeButton("OKButton", panel, "OK", () => { menu.SelectConnectionMode(false); menu.ToggleOfflineModePanel(false); menu.ToggleConnectionModePanel(false); });
		MakeButton("BackButton", panel, "Back", () => menu.ToggleOfflineModePanel(false));

		panel = MakeDialog("languagePanel", out menu.languagePanel);
		// The options are the GameLanguage names in declared order, so an option's index matches
		// the name's place in the enum.
		menu.languageDropdown = Make("languageDropdown", panel, typeof(RectTransform), typeof(Dropdown)).GetComponent<Dropdown>();
		foreach (string language in Enum.GetNames(typeof(GameLanguage)))
			menu.languageDropdown.options.Add(new Dropdown.OptionData(language));
		menu.languageDropdown.onValueChanged.AddListener(menu.LanguageChanged);
		MakeButton("BackButton", panel, string.Empty, () => menu.ToggleLanguagePanel(false));

		panel = MakeDialog("levelInfoPanel", out menu.levelInfoPanel);
		MakeLabel("statusText", panel, string.Empty);
		MakeButton("ReplayButton", panel, "Replay", menu.ReplayLevelClick);
		MakeButton("BackButton", panel, "Back", () => menu.ShowHideLevelInfoPanel(false));

		panel = MakeDialog("loadingFromPanel", out menu.loadingFromPanel);
		MakeLabel("statusText", panel, string.Empty);

		// The HUD makes the same three lives dialogs; each side passes its own methods.
		LivesPanels(out menu.noLivesPanel, out menu.getMoreLivesPanel, out menu.purchaseLivesPanel,
			menu.NoLives, menu.GetMoreLives, menu.watchAds, menu.PurchaseLives,
			menu.Buy33Lives, menu.Buy99Lives, menu.BuyUnlimitedLives, menu.RestorePurchases);
	}

	public static void Level(Host host, int n)
	{
		GameColor first = palette[n % palette.Length];
		GameColor second = palette[(n + 1) % palette.Length];

		MakeCamera(GameManager.Instance()._gameCameraY);
		if (host.imgui)
		{
			GameGUI gui = Make("GameGUI", null).AddComponent<GameGUI>();
			gui._guiSkin = new GUISkin();
			gui.progressBarBGTexture = new Texture2D(1, 1) { name = "progressBarBG" };
			gui.progressBarFillTexture = new Texture2D(1, 1) { name = "progressBarFill" };
			gui.musicButtonStyle = new GUIStyle { name = "music" };
			gui.musicDisabledButtonStyle = new GUIStyle { name = "music off" };
			gui.pauseButtonStyle = new GUIStyle { name = "pause" };
			gui.resumeButtonStyle = new GUIStyle { name = "resume" };
			gui.timeIsUpAudioClip = Clip("timeIsUp", 1f);
			gui.scoreCountingAudioClip = Clip("scoreCounting", 1f);
			gui.timeForLevel = TimeForLevel;
		}
		else
		{
			Hud();
		}

		// HeroManager's start colour reads this setting, so every level starts the hero White.
		Make("LevelManager", null).AddComponent<LevelManager>().DefaultHeroColor = GameColor.White;

		GameObject joystick = Make("Joystick", null, typeof(Joystick));
		joystick.tag = "SingleJoystick";
		// The Moving state plays at speed 3. Body carries the Renderer that HeroManager.heroColor
		// tints through GetComponentInChildren, since the hero itself has no Renderer.
		GameObject hero = Make("Hero", null, typeof(Animator), typeof(CapsuleCollider), typeof(Rigidbody), typeof(HeroManager));
		hero.GetComponent<Animator>().stateSpeeds["Moving"] = 3f;
		Make("Body", hero.transform, typeof(Renderer));
		// The hero gets one mover, never both, as Host's hero line expects; the joystick mover is
		// tied to the joystick made above and takes the keyboard flag.
		if (host.tap)
		{
			hero.AddComponent<Tap2Move>();
		}
		else
		{
			Joystick2Move move = hero.AddComponent<Joystick2Move>();
			move._joystick = joystick.GetComponent<Joystick>();
			move.useKeyboardInsteadOfJoystick = host.keyboard;
		}

		// Every Thing sits on the floor at (x, 0, z): changers at x 3 and -3, and the fields along
		// x 0 from z 4 up to the exit at z 12. All are triggers except the two Fields, which walk
		// therefore sends as collisions.
		Thing("ChangerA", 3f, 0f, true, typeof(ColorChanger)).GetComponent<ColorChanger>().changerColor = first;
		Thing("ChangerB", -3f, 0f, true, typeof(ColorChanger)).GetComponent<ColorChanger>().changerColor = second;
		// The plain field takes the first colour; the locked one takes the second colour and stays
		// shut until its key is picked up.
		Thing("Field", 0f, 4f, false, typeof(Field)).GetComponent<Field>().fieldColor = first;
		GameObject locked = Thing("LockedField", 0f, 8f, false, typeof(Field));
		locked.GetComponent<Field>().fieldColor = second;
		locked.GetComponent<Field>().isLocked = true;
		// The pickup is a bare trigger. Its Key child holds the KeyPickup, which HeroManager finds
		// with GetComponentInChildren, and it names LockedField as the field to open.
		GameObject pickup = Thing("KeyPickup", -3f, 4f, true);
		Make("Key", pickup.transform, typeof(Renderer), typeof(KeyPickup)).GetComponent<KeyPickup>().FieldToUnlock = locked;

		// The Arrow child's forward is the passing direction; HeroManager compares it with the
		// hero's facing.
		Field_One_Way oneWay = Thing("OneWayField", 3f, 4f, true, typeof(Field_One_Way)).GetComponent<Field_One_Way>();
		oneWay.fieldColor = first;
		oneWay.arrowGameObject = Make("Arrow", oneWay.transform, typeof(Renderer));
		oneWay.fieldGameObject = Make("Field", oneWay.transform, typeof(Renderer));

		// Both teleporters take the first colour and point at each other, so a hero of that colour
		// entering A lands on B, and B is marked JustCame.
		Teleporter teleporterA = Thing("TeleporterA", 3f, -4f, true, typeof(Teleporter)).GetComponent<Teleporter>();
		Teleporter teleporterB = Thing("TeleporterB", -3f, -4f, true, typeof(Teleporter)).GetComponent<Teleporter>();
		teleporterA.teleporterColor = teleporterB.teleporterColor = first;
		teleporterA.destination = teleporterB.gameObject;
		teleporterB.destination = teleporterA.gameObject;

		// Level n leads to level n + 1, and level 40 leads back to scene 0, the menu.
		Thing("Exit", 0f, 12f, true, typeof(PortalExit)).GetComponent<PortalExit>().nextLevelID = n < 40 ? n + 1 : 0;

		// (n - 1) / 10 picks one key per ten levels: levels 1 to 10 get VeryEasyMainText, level 15
		// gets EasyMainText1 and levels 31 to 40 get HardMainText1. The array covers levels 1 to
		// 40 only.
		string[] tutorialKeys = { "VeryEasyMainText", "EasyMainText1", "NormalMainText1", "HardMainText1" };
		Make("Tutorial", null).AddComponent<TutorialTextTranslator>().texts.Add(new TutorialText
		{
			holder = MakeLabel("TutorialText", null, string.Empty),
			KeyToBeLoaded = tutorialKeys[(n - 1) / 10]
		});
	}

	private static void Hud()
	{
		GameGUINew gui = Make("GameGUI", null).AddComponent<GameGUINew>();
		gui.timeForLevel = TimeForLevel;
		gui.timeIsUpAudioClip = Clip("timeIsUp", 1f);
		gui.scoreCountingAudioClip = Clip("scoreCounting", 1f);
		gui.energySlider = Make("EnergySlider", null, typeof(RectTransform), typeof(Slider)).GetComponent<Slider>();
		// fillRect is the Fill child's RectTransform, and Host tints the slider line by that
		// child's Image colour.
		gui.energySlider.fillRect = (RectTransform)Make("Fill", gui.energySlider.transform, typeof(RectTransform), typeof(Image)).transform;
		gui.livesText = MakeLabel("LivesText", null, string.Empty);
		// The time-almost-up and score labels start hidden.
		gui.timeAlmostUpText = MakeLabel("TimeAlmostUpText", null, string.Empty).gameObject;
		gui.timeAlmostUpText.SetActive(false);
		// Each toggle calls the HUD's handler for a change of its value.
		gui.musicToggle = MakeToggle("MusicToggle", gui.MusicToggleValueChanged);
		gui.pauseGameToggle = MakeToggle("PauseToggle", gui.PauseToggleValueChanged);
		gui.scoreText = MakeLabel("ScoreText", null, string.Empty).gameObject;
		gui.scoreText.SetActive(false);

		// The pause options sit in a hidden dialog, at paths such as
		// optionsMenuPanel/Panel/resumeGameButton.
		Transform panel = MakeDialog("optionsMenuPanel", out gui.optionsMenuPanel);
		MakeButton("resumeGameButton", panel, string.Empty, gui.resumeGame);
		MakeButton("restartGameButton", panel, string.Empty, gui.restartGame);
		MakeButton("soundsButton", panel, string.Empty, gui.toggleSounds);
		MakeButton("joystickButton", panel, string.Empty, gui.toggleJoystickSide);
		MakeButton("backToMainMenuButton", panel, string.Empty, gui.goToMainMenu);

		panel = MakeDialog("gameOverPanel", out gui.gameOverPanel);
		MakeButton("playAgainButton", panel, string.Empty, gui.playAgainGame);
		// Calling getMoreLives with true opens the get-more-lives dialog from the game-over one.
		MakeButton("getMoreLivesButton", panel, "Get More Lives", () => gui.getMoreLives(true));
		MakeButton("backToMainMenuButton", panel, string.Empty, gui.goToMainMenu);

		LivesPanels(out gui.noLivesPanel, out gui.getMoreLivesPanel, out gui.purchaseLivesPanel,
			gui.noLives, gui.getMoreLives, gui.watchAds, gui.PurchaseLives,
			gui.Buy33Lives, gui.Buy99Lives, gui.BuyUnlimitedLives, gui.RestorePurchases);
	}

	private static void LivesPanels(out GameObject noLives, out GameObject getMoreLives, out GameObject purchaseLives,
		UnityAction<bool> showNoLives, UnityAction<bool> showGetMoreLives, UnityAction watchAds, UnityAction<bool> showPurchaseLives,
		UnityAction buy33Lives, UnityAction buy99Lives, UnityAction buyUnlimitedLives, UnityAction restorePurchases)
	{
		// The show actions take true to open a dialog and false to close it: each Back button
		// closes its own dialog, and the forward buttons open the next one.
		Transform panel = MakeDialog("noLivesPanel", out noLives);
		MakeButton("getMoreLivesButton", panel, string.Empty, () => showGetMoreLives(true));
		MakeButton("backButton", panel, string.Empty, () => showNoLives(false));

		panel = MakeDialog("getMoreLivesPanel", out getMoreLives);
		MakeButton("watchAdsButton", panel, string.Empty, watchAds);
		MakeButton("purchaseLivesButton", panel, string.Empty, () => showPurchaseLives(true));
		MakeButton("backButton", panel, string.Empty, () => showGetMoreLives(false));

		panel = MakeDialog("purchaseLivesPanel", out purchaseLives);
		MakeButton("buy33LivesButton", panel, string.Empty, buy33Lives);
		MakeButton("buy99LivesButton", panel, string.Empty, buy99Lives);
		MakeButton("buyUnlimitedLivesButton", panel, string.Empty, buyUnlimitedLives);
		MakeButton("restorePurchasesButton", panel, string.Empty, restorePurchases);
		MakeButton("backButton", panel, string.Empty, () => showPurchaseLives(false));
	}

	/// <summary>
	/// The components go to the GameObject constructor; a parent is set with worldPositionStays
	/// false, so the object keeps its local placement under the parent.
	/// </summary>
	private static GameObject Make(string name, Transform parent, params Type[] components)
	{
		var go = new GameObject(name, components);
		if (parent != null)
			go.transform.SetParent(parent, false);
		return go;
	}

	private static void MakeCamera(float height)
	{
		// The MainCamera tag is what Camera.main looks for.
		GameObject camera = Make("Main Camera", null, typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, height, 0f);
	}

	private static GameObject MakePanel(string name, Transform parent, bool active)
	{
		GameObject panel = Make(name, parent, typeof(RectTransform));
		// A hidden panel hides all its children from Find and from the screen, which see only
		// active objects.
		panel.SetActive(active);
		return panel;
	}

	/// <summary>A hidden panel holding Panel and its titleText; gives the inner Panel.</summary>
	private static Transform MakeDialog(string name, out GameObject dialog)
	{
		// Only the outer object starts hidden, and the inner Panel is active, so showing the
		// dialog shows all of it.
		dialog = MakePanel(name, null, false);
		GameObject inner = MakePanel("Panel", dialog.transform, true);
		MakeLabel("titleText", inner.transform, string.Empty);
		return inner.transform;
	}

	private static Text MakeLabel(string name, Transform parent, string text)
	{
		Text label = Make(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>A button with a Text child named Text, unless text is null.</summary>
	private static Button MakeButton(string name, Transform parent, string text, UnityAction onClick)
	{
		Button button = Make(name, parent, typeof(RectTransform), typeof(Button)).GetComponent<Button>();
		// Null skips the label; string.Empty still makes one.
		if (text != null)
			MakeLabel("Text", button.transform, text);
		button.onClick.AddListener(onClick);
		return button;
	}

	private static Toggle MakeToggle(string name, UnityAction<bool> onValueChanged)
	{
		Toggle toggle = Make(name, null, typeof(RectTransform), typeof(Image), typeof(Toggle)).GetComponent<Toggle>();
		// Host reads toggle.image to print the toggle's tint, so it is set to the toggle's own
		// Image.
		toggle.image = toggle.GetComponent<Image>();
		toggle.graphic = Make("Checkmark", toggle.transform, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
		toggle.onValueChanged.AddListener(onValueChanged);
		return toggle;
	}

	/// <summary>A level object on the floor with a renderer and a collider.</summary>
	private static GameObject Thing(string name, float x, float z, bool isTrigger, params Type[] components)
	{
		GameObject thing = Make(name, null, typeof(Renderer), typeof(Collider));
		// isTrigger decides whether walk sends OnTriggerEnter or OnCollisionEnter.
		thing.GetComponent<Collider>().isTrigger = isTrigger;
		thing.transform.position = new Vector3(x, 0f, z);
		// The extra components come after the Renderer and Collider, which is the order Host's
		// screen reads them in.
		foreach (Type type in components)
			thing.AddComponent(type);
		return thing;
	}

	private static AudioClip Clip(string name, float seconds)
	{
		// A mono clip at 44100 samples a second, with the count truncated: 95 seconds gives
		// 4,189,500 samples.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}
}
