/*
 * Drives a level's HUD and in-game menus. Awake resets the shared GameManager state and level
 * timer. Update counts the timer down while the state is Playing; once the state is Ended, it
 * drains the leftover time into the score, stores the level's results and loads the next scene.
 * Most data lives in the GameManager and Database singletons, and level data is read and written
 * by the active scene's build index. Start consumes a life, and the public handlers for the pause
 * toggle, option buttons and lives panels swap panels, change Time.timeScale or reload scenes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameGUINew : MonoBehaviour
{
	/// <summary>
	/// Shows the remaining level time. CheckEnergySliderAndLives resets its range to timeForLevel
	/// every frame, and HeroColorChanged tints its fill.
	/// </summary>
	public Slider energySlider;
	/// <summary>
	/// Rewritten every frame by CheckEnergySliderAndLives as "x" followed by the life count.
	/// </summary>
	public Text livesText;
	/// <summary>
	/// Shown for two seconds by TimeIsAlmostUp when half the level time is gone.
	/// </summary>
	public GameObject timeAlmostUpText;
	public Toggle musicToggle;
	/// <summary>
	/// HeroColorChanged tints it, and resumeGame switches it back off after the options menu
	/// closes.
	/// </summary>
	public Toggle pauseGameToggle;
	/// <summary>
	/// Activated by ShowScoreLabel; its text shows the running score only while the time tally is
	/// still counting.
	/// </summary>
	public GameObject scoreText;
	public GameObject optionsMenuPanel;
	public GameObject gameOverPanel;
	public GameObject noLivesPanel;
	public GameObject getMoreLivesPanel;
	public GameObject purchaseLivesPanel;

	public AudioClip timeIsUpAudioClip;
	public AudioClip scoreCountingAudioClip;
	/// <summary>
	/// Seconds granted for the level. It is copied into GameManager.remainingTime in Awake, used as
	/// the slider maximum, and sets the warning point: 60 warns at 30 seconds left.
	/// </summary>
	public float timeForLevel;

	public System.Collections.Generic.List<GameObject> livesList = new System.Collections.Generic.List<GameObject>();

	// The state that pausing left, so resuming goes back to the tally or the loading it stopped.
	private GameState stateBeforePause = GameState.Playing;
	
	/// <summary>
	/// Awake runs before Start and Update, so the translated texts, the player data and a full
	/// timer are ready before the first frame counts down.
	/// </summary>
	void Awake()
	{			
		// Must come before Start, because TranslateTexts and ShowOptionsMenu read translations
		// from Database.
		Database.Instance().Init();
		// Subscribing before GameManager.Init means that any color change raised during Init
		// already reaches HeroColorChanged.
		GameManager.Instance().onHeroColorChanged += HeroColorChanged;
		GameManager.Instance().Init();
		GameManager.Instance()._gameState = GameState.Playing; 
		GameManager.Instance().isRemainingTimeAlmostUp = false;
		// Each scene load, including a restart, starts from a full timer.
		GameManager.Instance().remainingTime = timeForLevel;
	}

	/// <summary>
	/// Drops the subscription so the long-lived GameManager event does not call into this component
	/// after the scene unloads.
	/// </summary>
	void OnDestroy()
	{
		GameManager.Instance().onHeroColorChanged -= HeroColorChanged;
	}

	// Use this for initialization
	void Start () 
	{					
		TranslateTexts();
		
		// Every scene start, including restartGame's reload, consumes one life or ends the game.
		UpdateLives ();
	}
	
	/// <summary>
	/// Each panel's labels are found under a child named "Panel", and a missing child name makes
	/// Find return null before the text is set.
	/// </summary>
	void TranslateTexts()
	{		
		optionsMenuPanel.transform.Find ("Panel").Find ("titleText").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("Options");
		optionsMenuPanel.transform.Find ("Panel").Find ("resumeGameButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("ResumeGame");
		optionsMenuPanel.transform.Find ("Panel").Find ("restartGameButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("RestartGame");
		optionsMenuPanel.transform.Find ("Panel").Find ("backToMainMenuButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("BackToMainMenu");
		
		gameOverPanel.transform.Find ("Panel").Find ("titleText").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("YouLost");
		gameOverPanel.transform.Find ("Panel").Find ("playAgainButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("PlayAgain");
		gameOverPanel.transform.Find ("Panel").Find ("backToMainMenuButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("BackToMainMenu");
		
		noLivesPanel.transform.Find ("Panel").Find ("titleText").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("NoLives");
		noLivesPanel.transform.Find ("Panel").Find ("getMoreLivesButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("GetMoreLives");
		noLivesPanel.transform.Find ("Panel").Find ("backButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("Back");
		
		getMoreLivesPanel.transform.Find ("Panel").Find ("titleText").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("GetMoreLives");
		// The translation key carries the number of ads still needed: with 3 required and 1
		// watched, the key becomes "WatchAds2".
		string remainingToWatch= (GameManager.Instance().AdsToSeeToGetLife - GameManager.Instance().thePlayer.watchedAds).ToString();
		getMoreLivesPanel.transform.Find ("Panel").Find ("watchAdsButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("WatchAds" + remainingToWatch);
		getMoreLivesPanel.transform.Find ("Panel").Find ("purchaseLivesButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("PurchaseLives");
		getMoreLivesPanel.transform.Find ("Panel").Find ("backButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("Back");
		
		purchaseLivesPanel.transform.Find ("Panel").Find ("titleText").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("Choose");
		purchaseLivesPanel.transform.Find ("Panel").Find ("buy33LivesButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("Buy33Lives");
		purchaseLivesPanel.transform.Find ("Panel").Find ("buy99LivesButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("Buy99Lives");
		purchaseLivesPanel.transform.Find ("Panel").Find ("buyUnlimitedLivesButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("BuyUnlimitedLives");
		purchaseLivesPanel.transform.Find ("Panel").Find ("restorePurchasesButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("RestorePurchases");
		purchaseLivesPanel.transform.Find ("Panel").Find ("backButton").GetComponentInChildren<Text> ().text = Database.Instance().GetTranslatedOrDefaultText ("Back");
	}

	void calculateSizesAndPositions()
	{		
	}

	// Update is called once per frame
	void Update () 
	{		
		// Time.deltaTime is zero while Time.timeScale is 0, so pausing freezes the countdown.
		if (GameManager.Instance()._gameState == GameState.Playing) 
		{
			if (GameManager.Instance().remainingTime > 0) 
			{
				GameManager.Instance ().remainingTime = GameManager.Instance ().remainingTime - Time.deltaTime;
				if(GameManager.Instance().remainingTime < 0)
				{
					// Clamping to exactly 0 lets the equality check below fire on the frame the
					// time runs out.
					GameManager.Instance().remainingTime = 0;
				}
			}			
			
			// 50 * (timeForLevel / 100) is half the level time. The flag makes the warning start
			// only once, and Awake and LoadNextLevel clear it.
			if(GameManager.Instance().remainingTime <= (50 * (timeForLevel/100)) && !GameManager.Instance().isRemainingTimeAlmostUp)
			{
				GameManager.Instance().isRemainingTimeAlmostUp = true;
				StartCoroutine(TimeIsAlmostUp());
			}
			
			if(GameManager.Instance().remainingTime == 0 )
			{
				// Moving just below zero makes this branch, and the countdown above, stop on later
				// frames, so GameOver starts only once.
				GameManager.Instance().remainingTime = -0.1f;
				
				StartCoroutine(GameOver());			
			}
		}
		
		// The Ended state is set outside this component. From then on, leftover time is turned
		// into score a frame at a time.
		if (GameManager.Instance()._gameState == GameState.Ended) 
		{					
			if(GameManager.Instance().soundsEnabled)
			{
				AudioSource.PlayClipAtPoint( scoreCountingAudioClip, Camera.main.transform.position, 0.5f);
			}
			// Each frame adds the leftover seconds times the level's multiplier, rounded. For
			// example, 12 s left with a multiplier of 2 adds 24 points, and the next frame adds
			// slightly less.
			GameManager.Instance()._currentScore += Mathf.RoundToInt(GameManager.Instance().remainingTime * GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].score_multiplier);
			
			// The time drains ten times faster than real time: at 60 frames per second, about
			// 0.167 s leaves per frame.
			GameManager.Instance().remainingTime = GameManager.Instance().remainingTime - (Time.deltaTime * 10);
			
			if (GameManager.Instance().remainingTime <= 0) 
			{
				// The starting high score of -1 means any first result, even 0, is stored and
				// reported.
				if(GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].high_score < GameManager.Instance()._currentScore)
				{
					GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].high_score = GameManager.Instance()._currentScore;
					
					GameManager.Instance().reportHighScoreForLevel(GameManager.Instance()._currentScore, SceneManager.GetActiveScene().buildIndex);				
				}

				// The level-complete achievement is reported once, on the first completion, and
				// only for a non-local user.
				if (GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].isCompleted == false) 
				{
					GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].isCompleted = true;
					if(!GameManager.Instance().isUserLocal)
					{
						GameManager.Instance().reportLevelCompleteAchievement(SceneManager.GetActiveScene().buildIndex);
					}
				}
				
				GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].isCurrent = false;

				// Leaving the Ended state stops this tally branch, so LoadNextLevel starts only
				// once.
				GameManager.Instance()._gameState = GameState.LoadingNextLevel;
									
				ShowScoreLabel(false);
				StartCoroutine(LoadNextLevel());
				
			}else
			{
				ShowScoreLabel(true);
			}
		}
		
		CheckEnergySliderAndLives();
	}
	
	/// <summary>
	/// Runs every frame, even while paused, so the slider and the lives label follow the shared
	/// values at once.
	/// </summary>
	public void CheckEnergySliderAndLives()
	{
		energySlider.maxValue = timeForLevel;
		energySlider.value = GameManager.Instance ().remainingTime;
		
		// Unlimited lives always display as x999, whatever the stored count.
		if (GameManager.Instance ().thePlayer.hasUnlimitedLives) 
		{				
			livesText.text = "x999";
		} 
		else 
		{			
			livesText.text = "x" + GameManager.Instance ().thePlayer.lives.ToString ();
		}										
	}

	/// <summary>
	/// A finite count above zero loses one life and is saved. Unlimited lives with a count above
	/// zero are left alone. Unlimited lives with a count at or below zero are refilled to 999. Any
	/// other case ends the game.
	/// </summary>
	public void UpdateLives()
	{		
		if (GameManager.Instance ().thePlayer.lives > 0) 
		{ 
			if(!GameManager.Instance().thePlayer.hasUnlimitedLives)
			{
				GameManager.Instance().thePlayer.lives--;
				GameManager.Instance().savePlayerDataByLastPlayerID();
			}
		}			 
		else if(GameManager.Instance().thePlayer.hasUnlimitedLives)
		{
			GameManager.Instance().thePlayer.lives = 999;
			GameManager.Instance().savePlayerDataByLastPlayerID();
		}
		else
		{
			// With no lives left, entering a level goes straight to the game-over sequence.
			StartCoroutine (GameOver ());						
		}
	}
	
	/// <summary>
	/// When stillCounts is false, the label stays visible with the last score it showed.
	/// </summary>
	public void ShowScoreLabel(bool stillCounts)
	{
		scoreText.SetActive (true);
		
		if (stillCounts) 
		{
			scoreText.GetComponent<Text> ().text = Database.Instance().GetTranslatedOrDefaultText("Score") + GameManager.Instance ()._currentScore.ToString ();
		}
	}
	
	/// <summary>
	/// The three-second wait uses scaled time and runs before the freeze. The game-over panel
	/// appears only after Time.timeScale is set to 0, which stops Update's timer and physics.
	/// </summary>
	IEnumerator GameOver()
	{				
		HeroManager.Instance.GameOver ();
		yield return new WaitForSeconds (3);
		Time.timeScale = 0;
		GameManager.Instance().GameOver();
		gameOverPanel.SetActive (true);
	}
	
	/// <summary>
	/// The label is translated each time the warning shows, not in TranslateTexts.
	/// </summary>
	IEnumerator TimeIsAlmostUp()
	{
		timeAlmostUpText.GetComponent<Text> ().text = Database.Instance().GetTranslatedOrDefaultText("TimeIsAlmostUp");
		timeAlmostUpText.SetActive (true);
		
		if (GameManager.Instance ().soundsEnabled) 
		{
			AudioSource.PlayClipAtPoint (timeIsUpAudioClip, Camera.main.transform.position);
		}
		
		yield return new WaitForSeconds (2);
		
		timeAlmostUpText.SetActive (false);
	}
	
	/// <summary>
	/// Before this runs, Update has already marked the finished level and set LoadingNextLevel.
	/// This coroutine prepares the level at _nextLevelID, banks the score and saves before the
	/// scene change.
	/// </summary>
	IEnumerator LoadNextLevel()
	{
		Debug.Log ("Starting Next Level");
		GameManager.Instance ().isRemainingTimeAlmostUp = false;
		
		// The next level becomes current only when it is not yet completed, so a replayed level is
		// not marked as current again.
		if(!GameManager.Instance().thePlayer.levels[GameManager.Instance()._nextLevelID].isCompleted)
		{	
			GameManager.Instance().thePlayer.levels[GameManager.Instance()._nextLevelID].isCurrent = true;	
		}else
		{
			GameManager.Instance().thePlayer.levels[GameManager.Instance()._nextLevelID].isCurrent = false;
		}
		
		// The level score moves into the total and resets to zero, so the next scene starts its
		// tally from 0.
		GameManager.Instance()._totalScore +=  GameManager.Instance()._currentScore;
		GameManager.Instance ()._currentScore = 0;
		GameManager.Instance ().savePlayerSettings (true);
		
		// The one-second wait uses scaled time, so it stalls if the game is paused during the
		// wait.
		yield return new WaitForSeconds (1);
		Resources.UnloadUnusedAssets ();
        SceneManager.LoadScene(GameManager.Instance()._nextLevelID);
	}
	
	/// <summary>
	/// The handler is raised through GameManager.onHeroColorChanged. The null checks let it run
	/// when a control is unassigned or already destroyed.
	/// </summary>
	public void HeroColorChanged()
	{
		Color gameColor = GameManager.Instance ().getColorFromGameColor (GameManager.Instance ().heroColor);
		
		if(energySlider)
		{
			// A white hero color gets a fixed grey fill instead of white.
			if(gameColor == Color.white)
			{
				///Skyrim color: 84-84-84  - 255
				///Unity color: .33 to 1
				energySlider.fillRect.GetComponent<Image> ().color = new Color(.33f, .33f, .33f, 1);
			}else
			{
				energySlider.fillRect.GetComponent<Image> ().color = gameColor;
			}
		}

		
		// Both the checkmark graphic and the background image take the hero color.
		if (musicToggle) 
		{
			musicToggle.graphic.color = gameColor;
			musicToggle.image.color = gameColor;
		}
		
		if (pauseGameToggle) 
		{
			pauseGameToggle.graphic.color = gameColor;
			pauseGameToggle.image.color = gameColor;			
		}			
	}
	
	/// <summary>
	/// An isOn value of true turns music off. Unlike toggleMusic, this handler does not save the
	/// settings.
	/// </summary>
	public void MusicToggleValueChanged(bool isOn)
	{
		if (isOn) 
		{
			GameManager.Instance ().musicEnabled = false;
		} 
		else 
		{
			GameManager.Instance ().musicEnabled = true;
		}
	}
	
	public void PauseToggleValueChanged(bool isOn)
	{
		if (isOn) 
		{
			// The saved state is usually Playing, but it can be Ended or LoadingNextLevel, so
			// resuming continues the tally or the level load.
			stateBeforePause = GameManager.Instance()._gameState;
			GameManager.Instance()._gameState = GameState.Paused;
			// A time scale of 0 halts the countdown, the score drain and every WaitForSeconds
			// coroutine until it is set back to 1.
			Time.timeScale = 0;				
			ShowOptionsMenu();
		} 
		else 
		{
			GameManager.Instance()._gameState = stateBeforePause;
			Time.timeScale = 1;				
		}
	}
	
	/// <summary>
	/// Refreshes the sound and joystick labels from the current settings before the panel shows.
	/// </summary>
	public void ShowOptionsMenu()
	{
		Text soundsButtonText = optionsMenuPanel.transform.Find("Panel").Find ("soundsButton").Find ("Text").GetComponent<Text>();
		soundsButtonText.text = GameManager.Instance().soundsEnabled ? Database.Instance().GetTranslatedOrDefaultText("SoundsOn") : Database.Instance().GetTranslatedOrDefaultText("SoundsOff");
		soundsButtonText.color = GameManager.Instance().soundsEnabled ? Color.green : Color.red;				
		     
		Text joystickButtonText = optionsMenuPanel.transform.Find ("Panel").Find ("joystickButton").Find ("Text").GetComponent<Text>();
		joystickButtonText.text = (GameManager.Instance().joystickSide == JoystickSide.Left) ? Database.Instance().GetTranslatedOrDefaultText("JoystickLeft") : Database.Instance().GetTranslatedOrDefaultText("JoystickRight");

		optionsMenuPanel.SetActive (true);
	}
	
	/// <summary>
	/// Flips the music setting and saves it at once; the false argument is the same one used by
	/// every settings toggle here.
	/// </summary>
	public void toggleMusic()
	{
		GameManager.Instance().musicEnabled = !GameManager.Instance().musicEnabled;
		GameManager.Instance ().savePlayerSettings (false);
	}
	
	/// <summary>
	/// The label shows green for sounds on and red for sounds off, matching ShowOptionsMenu.
	/// </summary>
	public void toggleSounds()
	{
		GameManager.Instance().soundsEnabled = !GameManager.Instance().soundsEnabled;
		Text soundsButtonText = optionsMenuPanel.transform.Find ("Panel").Find ("soundsButton").Find ("Text").GetComponent<Text>();
		soundsButtonText.text = GameManager.Instance().soundsEnabled ? Database.Instance().GetTranslatedOrDefaultText("SoundsOn") : Database.Instance().GetTranslatedOrDefaultText("SoundsOff");
		soundsButtonText.color = GameManager.Instance().soundsEnabled ? Color.green : Color.red;
		
		GameManager.Instance ().savePlayerSettings (false);
	}
	
	/// <summary>
	/// Only Left and Right are switched; any other value is left unchanged, and the label then
	/// reads JoystickRight.
	/// </summary>
	public void toggleJoystickSide()
	{
		switch (GameManager.Instance().joystickSide) 
		{
			case JoystickSide.Left:
				GameManager.Instance().joystickSide = JoystickSide.Right;
				break;
				
			case JoystickSide.Right:
				GameManager.Instance().joystickSide = JoystickSide.Left;
				break;
		}
		Text joystickButtonText = optionsMenuPanel.transform.Find ("Panel").Find ("joystickButton").Find ("Text").GetComponent<Text>();
		joystickButtonText.text = (GameManager.Instance().joystickSide == JoystickSide.Left) ? Database.Instance().GetTranslatedOrDefaultText("JoystickLeft") : Database.Instance().GetTranslatedOrDefaultText("JoystickRight");
		
		// The joystick tagged SingleJoystick recalculates its layout so that it moves to the newly
		// chosen side.
		GameObject singleJoystick = GameObject.FindGameObjectWithTag("SingleJoystick");
		singleJoystick.GetComponent<Joystick>().calculateSizeAndPosition();
		
		GameManager.Instance ().savePlayerSettings (false);
	}
	
	/// <summary>
	/// Restores the state saved when the game paused and restarts time, then clears the pause
	/// toggle and hides the menu.
	/// </summary>
	public void resumeGame()
	{		
		GameManager.Instance()._gameState = stateBeforePause;
		Time.timeScale = 1;			
		pauseGameToggle.isOn = false;
		optionsMenuPanel.SetActive (false);
	}
	
	/// <summary>
	/// A reload needs a life or unlimited lives. The reload reruns Awake and Start, which reset the
	/// timer and consume a life.
	/// </summary>
	public void restartGame()
	{
		if (GameManager.Instance ().thePlayer.lives > 0 || GameManager.Instance ().thePlayer.hasUnlimitedLives) 
		{
			optionsMenuPanel.SetActive (false);
			GameManager.Instance ()._gameState = GameState.Playing;
			Time.timeScale = 1;
			// The hero color is reset to its start value, because the new scene does not reset it.
			GameManager.Instance().heroColor = HeroManager.Instance.heroStartColor;					
			
			int levelToLoad = SceneManager.GetActiveScene ().buildIndex;
			
			Debug.Log ("Current Level Loaded index = " + levelToLoad.ToString ());
			SceneManager.LoadScene (levelToLoad);
		} 
		else 
		{
			optionsMenuPanel.SetActive (false);
			noLives (true);
		}	
		
	}
	
	/// <summary>
	/// Applies the same lives check as restartGame, which repeats that check before reloading.
	/// </summary>
	public void playAgainGame()
	{
		if (GameManager.Instance ().thePlayer.lives > 0 || GameManager.Instance ().thePlayer.hasUnlimitedLives) 
		{
			restartGame ();
		} 
		else 
		{
			///HAS NO LIVES
			noLives (true);
		}		
	}
	
	/// <summary>
	/// Time.timeScale is reset before loading, because a paused or game-over scene leaves it at 0.
	/// </summary>
	public void goToMainMenu()
	{		
		optionsMenuPanel.SetActive (false);
		GameManager.Instance()._gameState = GameState.MainMenu;
		GameManager.Instance().heroColor = GameColor.Blue;			
		Time.timeScale = 1;
		
		// The music player and the shop are destroyed by object name before the menu scene loads.
		Destroy (GameObject.Find("MusicPlayer"));
		Destroy (GameObject.Find ("OnlineShop"));
		Resources.UnloadUnusedAssets ();
        // Build index 0 is the "Main Menu" entry of the player's level table.
        SceneManager.LoadScene (0);
    }
	
	/// <summary>
	/// Shows one panel and hides the other: true shows the no-lives panel over the game-over panel,
	/// and false shows the reverse.
	/// </summary>
	public void noLives(bool show)
	{		
		gameOverPanel.SetActive (!show);
		noLivesPanel.SetActive (show);				
	}
	
	public void getMoreLives(bool show)
	{			
		// A count of exactly 0 means the player came from the no-lives panel. Any other count
		// means the game-over panel, which is swapped instead.
		if (GameManager.Instance ().thePlayer.lives == 0) 
		{
			noLivesPanel.SetActive (!show);
			getMoreLivesPanel.SetActive (show);
		} 
		else 
		{
			getMoreLivesPanel.SetActive (show);
			gameOverPanel.SetActive (!show);
		}
	}
		
	/// <summary>
	/// Passes the watch-ads button's label to the ad helper along with the request.
	/// </summary>
	public void watchAds()
	{
		UnityAds.Instance().ShowRewardedAd(getMoreLivesPanel.transform.Find ("Panel").Find ("watchAdsButton").GetComponentInChildren<Text> ());		
	}
	
	/// <summary>
	/// Swaps the get-more-lives panel for the purchase panel; false swaps them back.
	/// </summary>
	public void PurchaseLives(bool show)
	{		
		getMoreLivesPanel.SetActive (!show);
		purchaseLivesPanel.SetActive (show);
	}
	
	/// <summary>
	/// Each purchase handler only logs the call and passes it to OnlineShop.Instance.
	/// </summary>
	public void Buy33Lives()
	{
		Debug.Log ("Buy33Lives Called!!");
		OnlineShop.Instance.Buy33Lives();
	}
	
	public void Buy99Lives()
	{
		Debug.Log ("Buy99Lives Called!!");
		OnlineShop.Instance.Buy99Lives();
	}
	
	public void BuyUnlimitedLives()
	{
		Debug.Log ("BuyUnlimitedLives Called!!");
		OnlineShop.Instance.BuyUnlimitedLives();
	}
	
	public void RestorePurchases()
	{
		Debug.Log ("RestorePurchases Called!!");
		OnlineShop.Instance.RestorePurchases();
	}
}
