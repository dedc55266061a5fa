/*
 * Drives the main menu scene by keeping one menu panel visible at a time through currentMenuPanel,
 * building level buttons for a chosen difficulty, and filling every label from Database
 * translations. Player data, settings and sync flags live on the GameManager singleton. The menu
 * reads them every frame for the lives counter and the loading status, and writes settings back
 * through savePlayerSettings. Awake initialises Database and GameManager before Start reads the
 * language and the first-time flag. The lives screens chain from no-lives to get-more-lives to
 * purchase, and calledFromNoLives remembers where that chain began.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuNew : MonoBehaviour
{
	public Text livesText;
	public GameObject mainMenuPanel;
	public GameObject startGameMenuPanel;
	public GameObject levelsMenuPanel;
	public GameObject levelMenuButtonPrefab;
	/// <summary>
	/// Holds the buttons built by showLevelsMenuPanel, so the next build can destroy them before
	/// adding new ones.
	/// </summary>
	public List<GameObject> levelMenuButtonsList;
	public GameObject optionsMenuPanel;
	public GameObject connectionModePanel;
	public GameObject onlineModePanel;
	public GameObject offlineModePanel;
	public GameObject languagePanel;
	public Dropdown	 languageDropdown;	
	public GameObject levelInfoPanel;
	public GameObject loadingFromPanel;
	public GameObject noLivesPanel;
	public GameObject getMoreLivesPanel;
	public GameObject purchaseLivesPanel;
	/// <summary>
	/// Every show method hides this panel, reassigns it and activates the new one, so switching
	/// through them leaves the previous panel hidden.
	/// </summary>
	public GameObject currentMenuPanel;
	private MainMenuState _state;
	public AudioClip notAvailableAudioClip;
	public AudioClip clickingAudioClip;
	private bool _levelInfoModalVisible;
	/// <summary>
	/// Set by NoLives and read by GetMoreLives to decide whether the no-lives panel is hidden and
	/// later restored around the get-more-lives panel.
	/// </summary>
	private bool calledFromNoLives = false;
	/// <summary>
	/// Filled by replayLevel for the level info panel and left at -1 until a completed level is
	/// picked; ReplayLevelClick reads _levelID afterwards.
	/// </summary>
	private long _levelScore = -1;
	private int _levelID = -1;

	void Awake()
	{
		Debug.Log("MainMenuNew Awake called!!");
		// Subscribed here and removed in OnDestroy, so the singleton does not keep a delegate that
		// points at a destroyed menu.
		GameManager.Instance().loadingFromDelegate += ShowHideLoadingFromPanel;
		// Database is initialised before GameManager, and both are ready before Start reads
		// GameManager's language and first-time flag.
		Database.Instance().Init();
		GameManager.Instance().Init();
	}

	void OnDestroy()
	{
		GameManager.Instance().loadingFromDelegate -= ShowHideLoadingFromPanel;
	}

	// Use this for initialization
	void Start()
	{
		Debug.Log("MainMenuNew Start called!!");
			
		// Records the main panel as the one shown, so the first show call hides it.
		currentMenuPanel = mainMenuPanel;
		
		// The enum value is used as the dropdown index, and LanguageChanged casts the index back,
		// so the order of the dropdown options must match the order of GameLanguage.
		languageDropdown.value = Convert.ToInt32(GameManager.Instance().language);
		TranslateTexts();

		CheckForFirstTimeUser();
	}
		
	private void CheckForFirstTimeUser()
	{
		if (GameManager.Instance().isFirstTimeUser)
		{
			ToggleConnectionModePanel(true);
		}
	}

	public void ToggleConnectionModePanel(bool show)
	{
		connectionModePanel.SetActive(show);
	}

	public void ToggleOnlineModePanel(bool show)
	{
		onlineModePanel.SetActive(show);
	}

	public void ToggleOfflineModePanel(bool show)
	{
		offlineModePanel.SetActive(show);
	}

	/// <summary>
	/// Init is rerun so the new mode takes effect at once; offline, the local player that Init names
	/// is then saved.
	/// </summary>
	public void SelectConnectionMode(bool _isOnline)
	{
		bool forceSave = false;
		if (_isOnline)
		{
			GameManager.Instance().connectionMode = ConnectionMode.Online;
		}
		else
		{
			GameManager.Instance().connectionMode = ConnectionMode.Offline;
			forceSave = true;
		}
		GameManager.Instance().savePlayerSettings(false);
		GameManager.Instance().Init();
		if (forceSave)
		{
			GameManager.Instance().savePlayerDataByLastPlayerID();
		}
		// The options menu's connection label shows the mode, so it is redrawn after the change.
		TranslateConnectionButton();
	}

	// Update is called once per frame
	void Update()
	{
		// Polled every frame while a sync runs, so the status line follows the GameManager loading
		// flags.
		if (GameManager.Instance().isLoadingFromGameCenter)
		{
			UpdateLoadingFromPanel();
		}
		// Runs every frame, so any change to the player's lives appears on the next frame without
		// an explicit refresh.
		CheckLives();
		// Cancel quits from any panel, not only the main menu.
		if (Input.GetButtonDown("Cancel"))
		{
			Debug.Log("Quitting application...");
			Application.Quit();
		}
	}

	private void CheckLives()
	{
		// Unity's object truthiness skips this when no Text is assigned or the assigned one has
		// been destroyed.
		if (livesText)
		{
			if (GameManager.Instance().thePlayer.hasUnlimitedLives)
			{
				// Unlimited lives show as a fixed x999 instead of the stored count.
				livesText.text = "x999";
			}
			else
			{
				livesText.text = "x" + GameManager.Instance().thePlayer.lives;
			}
		}
	}

	private void TranslateTexts()
	{
		// Each label is found by child name under its panel. If a child is renamed in the scene,
		// Find returns null and this method throws before the remaining labels are set.
		connectionModePanel.transform.Find("Panel").Find("titleText").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("ConnectionMode");
		connectionModePanel.transform.Find("Panel").Find("onlineButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Online");
		connectionModePanel.transform.Find("Panel").Find("offlineButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Offline");


		mainMenuPanel.transform.Find("StartGameButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("StartGame");
		mainMenuPanel.transform.Find("LeaderboardsButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Leaderboards");
		mainMenuPanel.transform.Find("OptionsButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Options");
		mainMenuPanel.transform.Find("AchievementsButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Achievements");


		startGameMenuPanel.transform.Find("VeryEasyModeButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("VeryEasyMode");
		startGameMenuPanel.transform.Find("EasyModeButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("EasyMode");
		startGameMenuPanel.transform.Find("NormalModeButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("NormalMode");
		startGameMenuPanel.transform.Find("HardModeButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("HardMode");
		startGameMenuPanel.transform.Find("BackToMenuButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("BackToMenu");

		levelsMenuPanel.transform.Find("BackButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Back");

		// Option labels also show state by colour, green for on and red for off, the same as
		// showOptionsMenu and the toggle methods.
		optionsMenuPanel.transform.Find("MusicButton").Find("Text").GetComponent<Text>().color = (GameManager.Instance().musicEnabled) ? Color.green : Color.red;
		optionsMenuPanel.transform.Find("MusicButton").Find("Text").GetComponent<Text>().text = (GameManager.Instance().musicEnabled) ? Database.Instance().GetTranslatedOrDefaultText("MusicOn") : Database.Instance().GetTranslatedOrDefaultText("MusicOff");
		optionsMenuPanel.transform.Find("SoundsButton").Find("Text").GetComponent<Text>().color = (GameManager.Instance().soundsEnabled) ? Color.green : Color.red;
		optionsMenuPanel.transform.Find("SoundsButton").Find("Text").GetComponent<Text>().text = (GameManager.Instance().soundsEnabled) ? Database.Instance().GetTranslatedOrDefaultText("SoundsOn") : Database.Instance().GetTranslatedOrDefaultText("SoundsOff");
		TranslateConnectionButton();
		optionsMenuPanel.transform.Find("JoystickButton").Find("Text").GetComponent<Text>().text = (GameManager.Instance().joystickSide == JoystickSide.Left) ? Database.Instance().GetTranslatedOrDefaultText("JoystickLeft") : Database.Instance().GetTranslatedOrDefaultText("JoystickRight");
		optionsMenuPanel.transform.Find("LanguageButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Language");
		optionsMenuPanel.transform.Find("BackToMenuButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("BackToMenu");

		languagePanel.transform.Find("Panel").Find("titleText").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("ChooseLanguage");
		languagePanel.transform.Find("Panel").Find("BackButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Back");
				
		noLivesPanel.transform.Find("Panel").Find("titleText").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("NoLives");
		noLivesPanel.transform.Find("Panel").Find("getMoreLivesButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("GetMoreLives");
		noLivesPanel.transform.Find("Panel").Find("backButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Back");

		getMoreLivesPanel.transform.Find("Panel").Find("titleText").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("GetMoreLives");
		// The watch-ads key is built from the number of ads still needed. For example, a target of
		// 3 with 1 ad watched gives the key "WatchAds2", so each remaining count is looked up as
		// its own key.
		string remainingToWatch = (GameManager.Instance().AdsToSeeToGetLife - GameManager.Instance().thePlayer.watchedAds).ToString();
		getMoreLivesPanel.transform.Find("Panel").Find("watchAdsButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("WatchAds" + remainingToWatch);
		getMoreLivesPanel.transform.Find("Panel").Find("purchaseLivesButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("PurchaseLives");
		getMoreLivesPanel.transform.Find("Panel").Find("backButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Back");
		purchaseLivesPanel.transform.Find("Panel").Find("titleText").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Choose");
		purchaseLivesPanel.transform.Find("Panel").Find("buy33LivesButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Buy33Lives");
		purchaseLivesPanel.transform.Find("Panel").Find("buy99LivesButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Buy99Lives");
		purchaseLivesPanel.transform.Find("Panel").Find("buyUnlimitedLivesButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("BuyUnlimitedLives");
		purchaseLivesPanel.transform.Find("Panel").Find("restorePurchasesButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("RestorePurchases");
		purchaseLivesPanel.transform.Find("Panel").Find("backButton").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Back");
		
		loadingFromPanel.transform.Find("Panel").Find("titleText").GetComponentInChildren<Text>().text = Database.Instance().GetTranslatedOrDefaultText("SynchronizingWithGooglePlay");
	}

	public void TranslateConnectionButton()
	{
		// Called from TranslateTexts and SelectConnectionMode. The label is the translated
		// "Connection" text followed directly by the translated mode, with no separator added
		// here.
		optionsMenuPanel.transform.Find("ConnectionButton").Find("Text").GetComponent<Text>().color = (GameManager.Instance().connectionMode == ConnectionMode.Online) ? Color.green : Color.red;
		optionsMenuPanel.transform.Find("ConnectionButton").Find("Text").GetComponent<Text>().text = Database.Instance().GetTranslatedOrDefaultText("Connection") + ((GameManager.Instance().connectionMode == ConnectionMode.Online) ? Database.Instance().GetTranslatedOrDefaultText("Online") : Database.Instance().GetTranslatedOrDefaultText("Offline"));
	}

	private void newGame()
	{
		Debug.Log("New Game Pressed");
		// Loads scene build index 1 directly.
		SceneManager.LoadScene(1);
	}

	private void continueGame()
	{
		Debug.Log("Continue Game Pressed");
		// Check if the key "Current_Level" is in PlayerPrefs.
		if (PlayerPrefs.HasKey("Current_Level"))
		{
			// Continues at the scene build index stored under "Current_Level"; without that key
			// nothing loads.
			SceneManager.LoadScene(PlayerPrefs.GetInt("Current_Level"));
		}
		else
		{
			Debug.Log("No Current Level exists !!");
		}
	}

	private void moreGames()
	{
		Debug.Log("More Game Pressed");

	}

	public void showLeaderboards()
	{
		Debug.Log("Show Leaderboards Pressed");
		GooglePlayIntegration.Instance().showLeaderboards();
	}

	public void showAchievements()
	{
		Debug.Log("Show Achievements Pressed");
		GooglePlayIntegration.Instance().showAchievements();
	}

	private void showCredits()
	{
		Debug.Log("Show Credits Pressed");
	}








	/// <summary>
	/// Same swap pattern as the other show methods; the null check covers the case where no panel
	/// is recorded yet.
	/// </summary>
	public void showMainMenu()
	{
		if (currentMenuPanel != null)
		{
			currentMenuPanel.SetActive(false);
		}
		currentMenuPanel = mainMenuPanel;
		currentMenuPanel.SetActive(true);
	}

	public void showStartGameMenu()
	{
		if (currentMenuPanel != null)
		{
			currentMenuPanel.SetActive(false);
		}
		currentMenuPanel = startGameMenuPanel;
		currentMenuPanel.SetActive(true);
	}

	public void showVeryEasyMenu()
	{		
		if (currentMenuPanel != null)
		{
			currentMenuPanel.SetActive(false);
		}
		currentMenuPanel = levelsMenuPanel;
		// The buttons are rebuilt while the panel is still inactive, and the panel is shown
		// afterwards.
		showLevelsMenuPanel(MainMenuNewState.Very_Easy);
		currentMenuPanel.SetActive(true);
	}	

	public void showEasyMenu()
	{
		if (currentMenuPanel != null)
		{
			currentMenuPanel.SetActive(false);
		}
		currentMenuPanel = levelsMenuPanel;
		showLevelsMenuPanel(MainMenuNewState.Easy);
		currentMenuPanel.SetActive(true);
	}

	public void showNormalMenu()
	{
		if (currentMenuPanel != null)
		{
			currentMenuPanel.SetActive(false);
		}
		currentMenuPanel = levelsMenuPanel;
		showLevelsMenuPanel(MainMenuNewState.Normal);
		currentMenuPanel.SetActive(true);
	}

	public void showHardMenu()
	{
		if (currentMenuPanel != null)
		{
			currentMenuPanel.SetActive(false);
		}
		currentMenuPanel = levelsMenuPanel;
		showLevelsMenuPanel(MainMenuNewState.Hard);
		currentMenuPanel.SetActive(true);
	}


	/***************************************
	 * SHOW LEVELS MENU 
	 * **************************************/
	public void showLevelsMenuPanel(MainMenuNewState _mainMenuState)
	{		
		// Buttons from the previous difficulty are destroyed before new ones are built, so
		// switching difficulties does not pile up buttons. Destroy takes effect at the end of the
		// frame, but the list is cleared at once.
		if (levelMenuButtonsList.Count > 0)
		{
			foreach (GameObject lvlMenuButton in levelMenuButtonsList)
			{
				Destroy(lvlMenuButton);
			}
			levelMenuButtonsList.Clear();
		}
		
		// These stay at -1 when the state matches no case, so the loop below runs zero times and
		// the title text is empty.
		int index_from = -1;
		int index_until = -1;
		int currentButtonPosision = -1;
		int currentButtonRow = -1;
		string _text = string.Empty;

		switch (_mainMenuState)
		{
		case MainMenuNewState.Very_Easy:
			// Each difficulty covers ten player level indices, from inclusive and until exclusive:
			// 1–10, 11–20, 21–30 and 31–40.
			index_from = 1;
			index_until = 11;
			currentButtonPosision = 0;
			currentButtonRow = 0;
			_text = Database.Instance().GetTranslatedOrDefaultText("VeryEasyModeChooseLevel");
			break;
		case MainMenuNewState.Easy:
			index_from = 11;
			index_until = 21;
			currentButtonPosision = 0;
			currentButtonRow = 0;
			_text = Database.Instance().GetTranslatedOrDefaultText("EasyModeChooseLevel");
			break;
		case MainMenuNewState.Normal:
			index_from = 21;
			index_until = 31;
			currentButtonPosision = 0;
			currentButtonRow = 0;
			_text = Database.Instance().GetTranslatedOrDefaultText("NormalModeChooseLevel");
			break;
		case MainMenuNewState.Hard:
			index_from = 31;
			index_until = 41;
			currentButtonPosision = 0;
			currentButtonRow = 0;
			_text = Database.Instance().GetTranslatedOrDefaultText("HardModeChooseLevel");
			break;
		}
		levelsMenuPanel.transform.Find("currentDifficultyText").GetComponent<Text>().text = _text;
		
		for (int i = index_from; i < index_until; i++)
		{			
			// i indexes thePlayer.levels directly, so that list needs more than index_until - 1
			// entries (41 for Hard) or this throws.
			Level _currentLevel = GameManager.Instance().thePlayer.levels[i];
						
			GameObject lvlMenuButton = Instantiate(levelMenuButtonPrefab);
			// Passing false keeps the prefab's local layout instead of its world position, so the
			// anchored position set below is relative to the panel.
			lvlMenuButton.transform.SetParent(levelsMenuPanel.transform, false);
			Vector3 anchoredPos = lvlMenuButton.GetComponent<RectTransform>().anchoredPosition3D;
			// Buttons sit in five columns 110 apart starting at x -337, and in rows 110 apart
			// going down from y -102. For example, Easy index 17 is the seventh button, column 1
			// row 1, placed at x -227, y -212.
			anchoredPos.x = (currentButtonPosision == 0) ? -337f : -337f + (110 * currentButtonPosision); 
			anchoredPos.y = (currentButtonRow == 0) ? -102 : -102 + (-110 * currentButtonRow);
			lvlMenuButton.GetComponent<RectTransform>().anchoredPosition3D = anchoredPos;
			lvlMenuButton.GetComponent<ButtonVariables>().index = i;
						
			var tempText = lvlMenuButton.GetComponentInChildren<Text>();
			// Locked levels get no label and no click listener.
			if (_currentLevel.isLocked)
			{
				lvlMenuButton.transform.Find("LockedImage").gameObject.SetActive(true);
				tempText.text = string.Empty;
			}
			else
			{
				lvlMenuButton.transform.Find("LockedImage").gameObject.SetActive(false);
				// A copy is captured for each iteration because the for-loop variable i is shared
				// by all iterations; capturing i itself would make every button pass index_until.
				int _index = i;
				lvlMenuButton.GetComponent<Button>().onClick.AddListener(() => { LevelButtonClicked(_index); });
				tempText.text = _currentLevel.name;
				
				
				// Green for the current level overrides yellow for completed or red otherwise,
				// because the current check runs last.
				if (_currentLevel.isCompleted)
				{
					tempText.color = Color.yellow;
				}
				else
				{
					tempText.color = Color.red;
				}
				if (_currentLevel.isCurrent)
				{
					tempText.color = Color.green;
				}
			}
			levelMenuButtonsList.Add(lvlMenuButton);
						
			// After the fifth button in a row, the column resets and the row advances.
			currentButtonPosision++;
			if (currentButtonPosision > 4)
			{
				currentButtonPosision = 0;
				currentButtonRow++;
			}
		}
	}
	
	public void LevelButtonClicked(int i)
	{
		Debug.Log("LevelButtonClicked called with i = " + i);
		// Unlimited lives bypass the count check. With no lives, the no-lives panel opens instead
		// of the level.
		if (GameManager.Instance().thePlayer.lives > 0 || GameManager.Instance().thePlayer.hasUnlimitedLives)
		{
			Level _currentLevel = GameManager.Instance().thePlayer.levels[i];
			
			// Completed levels open the info panel with their high score, current levels load at
			// once, and any other level plays the not-available sound. These are separate ifs, so
			// a level flagged both completed and current reaches both calls.
			if (_currentLevel.isCompleted)
				replayLevel(i);
			if (_currentLevel.isCurrent)
				startLevel(i);
			
			if (!_currentLevel.isCompleted && !_currentLevel.isCurrent)
			{
				playNotAvailable();
			}
		}
		else
		{
			NoLives(true);
		}
		
	}
	
	
	/*******************************************
	 * OPTIONS PANEL BUTTONS
	 * **************************/
	public void showOptionsMenu()
	{
		// The labels are redrawn on each open because the settings may have changed since
		// TranslateTexts ran.
		optionsMenuPanel.transform.Find("MusicButton").Find("Text").GetComponent<Text>().color = (GameManager.Instance().musicEnabled) ? Color.green : Color.red;
		optionsMenuPanel.transform.Find("MusicButton").Find("Text").GetComponent<Text>().text = (GameManager.Instance().musicEnabled) ? Database.Instance().GetTranslatedOrDefaultText("MusicOn") : Database.Instance().GetTranslatedOrDefaultText("MusicOff");
		optionsMenuPanel.transform.Find("SoundsButton").Find("Text").GetComponent<Text>().color = (GameManager.Instance().soundsEnabled) ? Color.green : Color.red;
		optionsMenuPanel.transform.Find("SoundsButton").Find("Text").GetComponent<Text>().text = (GameManager.Instance().soundsEnabled) ? Database.Instance().GetTranslatedOrDefaultText("SoundsOn") : Database.Instance().GetTranslatedOrDefaultText("SoundsOff");
		optionsMenuPanel.transform.Find("JoystickButton").Find("Text").GetComponent<Text>().text = (GameManager.Instance().joystickSide == JoystickSide.Left) ? Database.Instance().GetTranslatedOrDefaultText("JoystickLeft") : Database.Instance().GetTranslatedOrDefaultText("JoystickRight");

		if (currentMenuPanel != null)
		{
			currentMenuPanel.SetActive(false);
		}
		currentMenuPanel = optionsMenuPanel;
		currentMenuPanel.SetActive(true);
	}
		
	public void backFromOptionsMeu()
	{
		if (currentMenuPanel != null)
		{
			currentMenuPanel.SetActive(false);
		}
		currentMenuPanel = mainMenuPanel;
		currentMenuPanel.SetActive(true);
		// The toggles only change GameManager fields; the settings are written out here when
		// leaving the options menu.
		GameManager.Instance().savePlayerSettings(false);
	}
	
	public void toggleMusic()
	{
		// Flips the flag and then redraws the label and its colour; nothing is saved until
		// backFromOptionsMeu.
		GameManager.Instance().musicEnabled = !GameManager.Instance().musicEnabled;
		optionsMenuPanel.transform.Find("MusicButton").Find("Text").GetComponent<Text>().color = (GameManager.Instance().musicEnabled) ? Color.green : Color.red;
		optionsMenuPanel.transform.Find("MusicButton").Find("Text").GetComponent<Text>().text = (GameManager.Instance().musicEnabled) ? Database.Instance().GetTranslatedOrDefaultText("MusicOn") : Database.Instance().GetTranslatedOrDefaultText("MusicOff");
	}
	
	public void toggleSounds()
	{
		GameManager.Instance().soundsEnabled = !GameManager.Instance().soundsEnabled;
		optionsMenuPanel.transform.Find("SoundsButton").Find("Text").GetComponent<Text>().color = (GameManager.Instance().soundsEnabled) ? Color.green : Color.red;
		optionsMenuPanel.transform.Find("SoundsButton").Find("Text").GetComponent<Text>().text = (GameManager.Instance().soundsEnabled) ? Database.Instance().GetTranslatedOrDefaultText("SoundsOn") : Database.Instance().GetTranslatedOrDefaultText("SoundsOff");
	}
	
	public void toggleJoystick()
	{
		// Only Left and Right are swapped; any other value is left unchanged.
		switch (GameManager.Instance().joystickSide)
		{
			case JoystickSide.Left:
				GameManager.Instance().joystickSide = JoystickSide.Right;
				break;
			case JoystickSide.Right:
				GameManager.Instance().joystickSide = JoystickSide.Left;
				break;
		}
		optionsMenuPanel.transform.Find("JoystickButton").Find("Text").GetComponent<Text>().text = (GameManager.Instance().joystickSide == JoystickSide.Left) ? Database.Instance().GetTranslatedOrDefaultText("JoystickLeft") : Database.Instance().GetTranslatedOrDefaultText("JoystickRight");
	}



	void replayLevel(int _index)
	{
		// The score and id are kept in fields because the replay is confirmed later through
		// ReplayLevelClick on the info panel.
		_levelScore = GameManager.Instance().thePlayer.levels[_index].high_score;
		_levelID = GameManager.Instance().thePlayer.levels[_index].id;
		levelInfoPanel.transform.Find("Panel").Find("statusText").GetComponent<Text>().text = Database.Instance().GetTranslatedOrDefaultText("HighScore") + _levelScore;
		ShowHideLevelInfoPanel(true);
	}

	public void ShowHideLevelInfoPanel(bool show)
	{
		levelInfoPanel.SetActive(show);
	}

	public void ReplayLevelClick()
	{
		// The stored level id is passed on as a scene build index.
		startLevel(_levelID);
	}

	void startLevel(int _levelNumber)
	{
		SceneManager.LoadScene(_levelNumber);
	}
	
	void playNotAvailable()
	{
		// Camera.main must exist when this runs, otherwise reading its transform throws.
		AudioSource.PlayClipAtPoint(notAvailableAudioClip, Camera.main.transform.position);
	}

	public void ShowHideLoadingFromPanel(bool show)
	{
		// Checked because the delegate can fire when the panel reference is unset or destroyed.
		if (loadingFromPanel)
		{
			loadingFromPanel.SetActive(show);
		}
	}

	public void UpdateLoadingFromPanel()
	{
		Text statusText = loadingFromPanel.transform.Find("Panel").Find("statusText").GetComponentInChildren<Text>();
		// Later checks overwrite earlier ones, so when several flags are set, descriptions win
		// over achievements, which win over scores; with no flag set, the generic message shows.
		if (!GameManager.Instance().isLoadingScoresFromGameCenter && !GameManager.Instance().isLoadingAchievementsFromGameCenter && !GameManager.Instance().isLoadingAchievementDescriptionsFromGameCenter)
		{
			statusText.text = Database.Instance().GetTranslatedOrDefaultText("PleaseWaitLoading");
		}
		if (GameManager.Instance().isLoadingScoresFromGameCenter)
		{
			statusText.text = Database.Instance().GetTranslatedOrDefaultText("PleaseWaitLoadingScores");
		}
		if (GameManager.Instance().isLoadingAchievementsFromGameCenter)
		{
			statusText.text = Database.Instance().GetTranslatedOrDefaultText("PleaseWaitLoadingAchievements");
		}
		if (GameManager.Instance().isLoadingAchievementDescriptionsFromGameCenter)
		{
			statusText.text = Database.Instance().GetTranslatedOrDefaultText("PleaseWaitLoadingAchievementDescriptions");
		}
	}

	public void LivesButtonClicked()
	{
		Debug.Log("Lives Button Clicked");
		GetMoreLives(true);
	}

	public void NoLives(bool show)
	{
		noLivesPanel.SetActive(show);
		// Closing the no-lives panel with false clears the flag as well.
		calledFromNoLives = show;
	}

	public void GetMoreLives(bool show)
	{
		// If the chain began at the no-lives panel and lives are still zero, that panel is hidden
		// while get-more-lives shows and reappears when it closes. If lives have changed, the flag
		// is dropped and the no-lives panel is left as it is.
		if (calledFromNoLives)
		{
			if (GameManager.Instance().thePlayer.lives == 0)
			{
				noLivesPanel.SetActive(!show);
			}
			else
			{
				calledFromNoLives = false;
			}
		}
		getMoreLivesPanel.SetActive(show);
	}

	public void watchAds()
	{
		// The button's own Text is handed to the ad component together with the request.
		UnityAds.Instance().ShowRewardedAd(getMoreLivesPanel.transform.Find("Panel").Find("watchAdsButton").GetComponentInChildren<Text>());
	}

	public void PurchaseLives(bool show)
	{
		// The purchase and get-more-lives panels swap, so passing false returns to get-more-lives.
		getMoreLivesPanel.SetActive(!show);
		purchaseLivesPanel.SetActive(show);
	}

	public void Buy33Lives()
	{
		Debug.Log("Buy33Lives Called!!");
		// The purchase is handed to the OnlineShop singleton; this menu does not change lives
		// itself.
		OnlineShop.Instance.Buy33Lives();
	}

	public void Buy99Lives()
	{
		Debug.Log("Buy99Lives Called!!");
		OnlineShop.Instance.Buy99Lives();
	}

	public void BuyUnlimitedLives()
	{
		Debug.Log("BuyUnlimitedLives Called!!");
		OnlineShop.Instance.BuyUnlimitedLives();
	}

	public void RestorePurchases()
	{
		Debug.Log("RestorePurchases Called!!");
		OnlineShop.Instance.RestorePurchases();
	}

	public void ToggleLanguagePanel(bool show)
	{
		languagePanel.SetActive(show);
	}

	public void LanguageChanged(int index)
	{
		// The dropdown index maps straight onto GameLanguage. The setting is saved before Database
		// re-checks the language, and then all labels are translated again.
		GameManager.Instance().language = (GameLanguage)index;
		GameManager.Instance().savePlayerSettings(false);
		Database.Instance().CheckLanguage();
		TranslateTexts();
	}
}
