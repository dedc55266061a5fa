/*
 * Runs a level's countdown timer and heads-up display with Unity's immediate-mode GUI, keeping all
 * shared state on the GameManager singleton. Awake resets that state and starts the timer at
 * timeForLevel. While Playing, Update counts down, fires a warning once at half time and starts
 * GameOver at zero. While Ended, it drains the remaining time into the score, then saves progress
 * and loads the next level. OnGUI draws the timer bar, the music, pause and resume buttons, and
 * one modal or label per state, with level data looked up by the active scene's build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Because of this attribute, Awake, Update and OnGUI also run in the editor, not only in play
/// mode.
/// </summary>
[ExecuteInEditMode]
public class GameGUI : MonoBehaviour
{
	public GUISkin _guiSkin = null;
	
	//============= Game's Settings ===========================
	
	private float progressBarWidth;
	private float progressBarHeight;

	public Texture progressBarBGTexture = null;
	public Texture progressBarFillTexture = null;
	
	//------------------------------------------------
	
	private float musicButtonWidth;
	private float musicButtonHeight;
	
	public GUIStyle musicButtonStyle;
	public GUIStyle musicDisabledButtonStyle;
	
	//------------------------------------------------

	private float pauseButtonWidth;
	private float pauseButtonHeight;
	
	public GUIStyle pauseButtonStyle;
	
	private float resumeButtonWidth;
	private float resumeButtonHeight;
	
	public GUIStyle resumeButtonStyle;

	private Rect menuModalWindowRect;
	private Rect gameOverModalWindowRect;
	
	void Awake()
	{
		GameManager.Instance().Init();
		GameManager.Instance()._gameState = GameState.Playing;
		GameManager.Instance().isRemainingTimeAlmostUp = false;

		// The timer starts full. OnGUI divides remainingTime by timeForLevel to get the bar
		// fraction, so 1 means a full bar.
		GameManager.Instance().remainingTime = timeForLevel;

		// Sizes are computed once here from the current screen, so they are not recomputed if the
		// screen size changes later.
		calculateSizesAndPositions();
	}
	
	void Start()
	{	

	}
	
	/// <summary>
	/// Every size is a percentage of the screen. Button heights also use the width so the buttons
	/// stay square: on a 1000 px wide screen each is 80 by 80.
	/// </summary>
	void calculateSizesAndPositions()
	{
		//------------------------ Progress Bar Default Position and Size --------------------------

		progressBarWidth = (35.0f * Screen.width) / 100;
		progressBarHeight = (7.0f * Screen.height) / 100;

		//------------------------------------------------ MUSIC BUTTON -------------------------------
		
		musicButtonWidth = (8.0f * Screen.width) / 100;
		musicButtonHeight = (8.0f * Screen.width) / 100;
		
		//------------------------------ PAUSE BUTTON ---------------------

		pauseButtonWidth = (8.0f * Screen.width) / 100;
		pauseButtonHeight = (8.0f * Screen.width) / 100;
		
		//------------------------------ RESUME BUTTON ---------------------

		resumeButtonWidth = (8.0f * Screen.width) / 100;
		resumeButtonHeight = (8.0f * Screen.width) / 100;

		//============ MODALS ==============
		float menuWindowWidth = (60f * Screen.width) / 100;
		float menuWindowHeight = (70f * Screen.height) / 100;

		float gameOverWindowWidth = (60f * Screen.width) / 100;
		float gameOverWindowHeight = (40f * Screen.height) / 100;

		// This centres the window. On a 1000x600 screen the menu is 600x420, placed at (200, 90).
		menuModalWindowRect = new Rect((Screen.width/2) - (menuWindowWidth/2), (Screen.height/2) - (menuWindowHeight/2), menuWindowWidth, menuWindowHeight);

		gameOverModalWindowRect = new Rect((Screen.width/2) - (gameOverWindowWidth/2), (Screen.height/2) - (gameOverWindowHeight/2), gameOverWindowWidth, gameOverWindowHeight);

	}

	//=============== Game Mecanics ====================

	public AudioClip timeIsUpAudioClip;
	public AudioClip scoreCountingAudioClip;

	public float timeForLevel;

	/// <summary>
	/// This local flag only drives the two-second warning label. GameManager's
	/// isRemainingTimeAlmostUp is what keeps the warning from firing twice in one level.
	/// </summary>
	private bool _isRemainingTimeAlmostUp = false;

	/// <summary>
	///  Updates at every frame
	/// </summary>
	void Update()
	{
		if (GameManager.Instance()._gameState == GameState.Playing)
		{
			// The time is clamped at exactly 0 so that the equality test below can match.
			if (GameManager.Instance().remainingTime > 0) 
			{
				GameManager.Instance().remainingTime -= Time.deltaTime;
				if (GameManager.Instance().remainingTime < 0) 
				{
					GameManager.Instance().remainingTime = 0;
				}
			}
			
			// This fires once per level when half the time is left. For example, with timeForLevel
			// 60 it fires at 30 s.
			if (GameManager.Instance().remainingTime <= ((50 * timeForLevel)/100) && 
			    !GameManager.Instance().isRemainingTimeAlmostUp)
			{
				GameManager.Instance().isRemainingTimeAlmostUp = true;
				StartCoroutine(TimeIsAlmostUp());
			}
			
			if (GameManager.Instance().remainingTime == 0)
			{
				// Setting -0.1 makes the ==0 test and the >0 countdown both fail from the next
				// frame, so GameOver is started only once.
				GameManager.Instance().remainingTime = -0.1f;
				StartCoroutine(GameOver());
			}
		}
		
		// Each frame adds remainingTime times the level's score_multiplier to the score while
		// draining time ten times faster than real time. With 20 s left the tally lasts about 2 s,
		// and the total added depends on how many frames that takes.
		if (GameManager.Instance()._gameState == GameState.Ended)
		{
			if (GameManager.Instance().soundsEnabled)
			{
				AudioSource.PlayClipAtPoint(scoreCountingAudioClip, transform.position, 0.5f);
			}
			
			GameManager.Instance()._currentScore += Mathf.RoundToInt(GameManager.Instance().remainingTime * GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].score_multiplier);
			
			GameManager.Instance().remainingTime -= Time.deltaTime * 10f;
			
			// Once drained, the level's high score and completion are updated. The completion
			// achievement is reported only for a non-local user.
			if (GameManager.Instance().remainingTime <= 0)
			{

				if (GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].high_score < GameManager.Instance()._currentScore)
				{
					GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].high_score = 
						GameManager.Instance()._currentScore;
					GameManager.Instance().reportHighScoreForLevel(GameManager.Instance()._currentScore, 
					           SceneManager.GetActiveScene().buildIndex);
				}
				
				if (!GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].isCompleted) 
				{
					GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].isCompleted = true;
					
					if(!GameManager.Instance().isUserLocal)
					{
						GameManager.Instance().reportLevelCompleteAchievement(SceneManager.GetActiveScene().buildIndex);
					}
				}
				
				GameManager.Instance().thePlayer.levels[SceneManager.GetActiveScene().buildIndex].isCurrent = false;
				
				// Leaving Ended before starting the coroutine keeps this block from running again
				// on the next frame.
				GameManager.Instance()._gameState = GameState.LoadingNextLevel;
				StartCoroutine(LoadNextLevel());
			}
		}

	}

	/// <summary>
	/// The state stays Playing during the 3 s wait. Only then is time frozen and the game-over
	/// modal shown.
	/// </summary>
	IEnumerator GameOver()
	{

		HeroManager.Instance.GameOver();

		yield return new WaitForSeconds(3);
		
		Time.timeScale = 0;
		GameManager.Instance()._gameState = GameState.GameOver;
	}
		
	/// <summary>
	/// WaitForSeconds uses scaled time, so pausing during the warning keeps the label on screen
	/// until play resumes.
	/// </summary>
	IEnumerator TimeIsAlmostUp ()
	{
		_isRemainingTimeAlmostUp = true;
		if (GameManager.Instance().soundsEnabled)
		{
			AudioSource.PlayClipAtPoint(timeIsUpAudioClip, transform.position);
		}
		
		yield return new WaitForSeconds(2);
		_isRemainingTimeAlmostUp = false;
	}

	/// <summary>
	/// _nextLevelID is used both as the index into thePlayer.levels and as the scene build index to
	/// load.
	/// </summary>
	IEnumerator LoadNextLevel()
	{
		Debug.Log ("Starting Next Level");

		GameManager.Instance().isRemainingTimeAlmostUp = false;

		if (!GameManager.Instance().thePlayer.levels[GameManager.Instance()._nextLevelID].isCompleted)
		{
			GameManager.Instance().thePlayer.levels[
				GameManager.Instance()._nextLevelID].isCurrent = true;
		}
		else
		{
			GameManager.Instance().thePlayer.levels[
				GameManager.Instance()._nextLevelID].isCurrent = false;
		}
		
		// The level score is folded into the total and cleared before saving, so the next scene
		// starts its tally from 0.
		GameManager.Instance()._totalScore += GameManager.Instance()._currentScore;
		GameManager.Instance()._currentScore = 0;
		
		GameManager.Instance().savePlayerSettings(true);
		
		yield return new WaitForSeconds(1);
		
		Resources.UnloadUnusedAssets();
		SceneManager.LoadScene(GameManager.Instance()._nextLevelID);
	}
	
	void FixedUpdate()
	{
	}
	
	void OnGUI()
	{
		GUI.skin = _guiSkin;
		
		// Font sizes follow screen width. A 1000 px wide screen gives labels size 25 and window
		// titles size 45.
		GUI.skin.label.fontSize = (int)((2.5f * Screen.width)/100);
		GUI.skin.label.wordWrap = true;

		GUI.skin.window.fontSize = (int)((4.5f * Screen.width)/100);

		// The whole HUD is tinted with the hero's colour. The modals below switch back to white
		// before drawing.
		GUI.color = GameManager.Instance().getColorFromGameColor(GameManager.Instance().heroColor);

		//------------------................. SCORE PROGRESS BAR .................------------------

		float _barDisplay = (GameManager.Instance().remainingTime / timeForLevel); 

		// After game over remainingTime is -0.1. DrawProgressBar clamps the fraction, so the bar
		// shows as empty rather than negative.
		DrawProgressBar(_barDisplay);
		//================
		
		if (_isRemainingTimeAlmostUp)
		{
			GUI.Label(new Rect(5, progressBarHeight + 10, progressBarWidth * 1.25f, 30), "Time is Almost Up, Hurry up!");
		}

		//------------------..............THE MUSIC BUTTON ..................------------------

		if (GameManager.Instance().musicEnabled)
		{
			// Both branches toggle the same flag. They differ only in the style, which shows the
			// current music state, and the button sits 20 px left of the pause button's width.
			if (GUI.Button(new Rect(Screen.width - musicButtonWidth - pauseButtonWidth - 20, 5, musicButtonWidth, musicButtonHeight), string.Empty, musicButtonStyle))
			{
				GameManager.Instance().musicEnabled = !GameManager.Instance().musicEnabled;
			}
		}
		else
		{
			if (GUI.Button(new Rect(Screen.width - musicButtonWidth - pauseButtonWidth - 20, 5, musicButtonWidth, musicButtonHeight), string.Empty, musicDisabledButtonStyle))
			{
				GameManager.Instance().musicEnabled = !GameManager.Instance().musicEnabled;
			}
		}
		
		//------------------..............THE PAUSE BUTTON IN PLAYING MODE ..................------------------
		
		if (GameManager.Instance()._gameState == GameState.Playing)
		{
			// Time.timeScale 0 stops the countdown, because Update scales it by Time.deltaTime.
			if (GUI.Button(new Rect(Screen.width - pauseButtonWidth - 5, 5, pauseButtonWidth, pauseButtonHeight), string.Empty, pauseButtonStyle))
			{
				GameManager.Instance()._gameState = GameState.Paused;
				Time.timeScale = 0;
			}
		}
		//------------------..............THE RESUME BUTTON IN PAUSED MODE ..................------------------
		
		if (GameManager.Instance()._gameState == GameState.Paused || 
		    GameManager.Instance()._gameState == GameState.Ended ||
		    GameManager.Instance()._gameState == GameState.LoadingNextLevel)
		{
			// This button also appears while Ended or LoadingNextLevel, but it resumes only a paused
			// game, so the tally and the loading of the next level go on.
			if (GUI.Button(new Rect(Screen.width - resumeButtonWidth - 5, 5, resumeButtonWidth, resumeButtonHeight), string.Empty, resumeButtonStyle) &&
			    GameManager.Instance()._gameState == GameState.Paused)
			{
				GameManager.Instance()._gameState = GameState.Playing;
				Time.timeScale = 1;
			}
		}
		
		//============================== PAUSED MODE SCREEN MODALS ==================================================

		if(GameManager.Instance()._gameState == GameState.Paused)
		{
			GUI.color = GameManager.Instance().getColorFromGameColor(GameColor.White);
			// GUI.ModalWindow returns the window rect, which is stored back. IDs 100 and 200 keep
			// the two modals distinct.
			menuModalWindowRect = GUI.ModalWindow(100, menuModalWindowRect, DoMenuModalWindow, "Options");
		}

		if (GameManager.Instance()._gameState == GameState.Ended)
		{
			GUI.skin.label.fontSize = (int)((4.5f * Screen.width)/100);

			float labelWidth = (40f * Screen.width) / 100;
			float labelHeight = (8f * Screen.height) / 100;

			// During the Ended tally this label shows _currentScore rising frame by frame.
			GUI.Label (new Rect(((Screen.width/2) - (labelWidth/2)), ((Screen.height/ 2) - (labelHeight/2)), labelWidth, labelHeight), "Score: " + 
			           GameManager.Instance()._currentScore);
		}
		
		//============================== THE GAME OVER SCREEN MODALS ================================================
		if(GameManager.Instance()._gameState == GameState.GameOver)
		{
			GUI.color = GameManager.Instance().getColorFromGameColor(GameColor.White);
			gameOverModalWindowRect = GUI.ModalWindow(200, gameOverModalWindowRect, DoGameOverModalWindow, "You Lost :(");
		}
		
	}

	void toggleMusic()
	{
		GameManager.Instance().musicEnabled = !GameManager.Instance().musicEnabled;
	}
	
	void toggleSounds()
	{
		GameManager.Instance().soundsEnabled = !GameManager.Instance().soundsEnabled;
	}

	/// <summary>
	/// The group clips a full-width fill texture to the progress fraction instead of stretching it.
	/// At 0.5 only the left half of the fill is visible.
	/// </summary>
	void DrawProgressBar(float _progress)
	{
		//draw the background of the progressbar
		GUI.DrawTexture(new Rect(5, 5, progressBarWidth, progressBarHeight), progressBarBGTexture);
		
		//draw the filled-in part
		GUI.BeginGroup(new Rect(5, 5, progressBarWidth * Mathf.Clamp01(_progress), progressBarHeight));
		GUI.DrawTexture(new Rect(0, 0, progressBarWidth, progressBarHeight), progressBarFillTexture);
		GUI.EndGroup();
	}

	//----------------------...............THE MENU MODALS.............-------------------------------

	void DoMenuModalWindow(int windowID) 
	{
		GUI.skin.button.fontSize = (int)((5f * Screen.width)/100f);

		// Flexible spaces on both sides of both layout groups centre the buttons inside the
		// window.
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();

		GUILayout.FlexibleSpace();

		if(GUILayout.Button("Resume Game"))
		{
			resumeGame();
		}

		GUILayout.Space((3f * Screen.height)/100);

		if(GUILayout.Button("Restart Game"))
		{
			restartGame();
		}
		
		GUILayout.Space((3f * Screen.height)/100);

		// The skin is shared, so the button colour is set just for this button and reset to white
		// at once. Without the reset, later buttons and later frames would keep green or red text.
		GUI.skin.button.normal.textColor = GameManager.Instance().soundsEnabled? Color.green : Color.red;

		if(GUILayout.Button(GameManager.Instance().soundsEnabled ? "Sounds On" : "Sounds Off"))
		{
			toggleSounds();
		}
		
		GUI.skin.button.normal.textColor = Color.white;

		GUILayout.Space((3f * Screen.height)/100);

		if(GUILayout.Button("Back to Main Menu"))
		{
			goToMainMenu();
		}

		GUILayout.FlexibleSpace();

		GUILayout.EndVertical();

		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
	}
	
	void resumeGame()
	{
		GameManager.Instance()._gameState = GameState.Playing;
		Time.timeScale = 1;
	}

	/// <summary>
	/// Time scale is restored before reloading because both pause and game over set it to 0.
	/// Reloading the same build index runs Awake again, which resets the timer and state.
	/// </summary>
	void restartGame()
	{
		GameManager.Instance()._gameState = GameState.Playing;
		Time.timeScale = 1;

		// The hero colour goes back to HeroManager's start colour, since the HUD tint at the next
		// OnGUI is read from heroColor.
		GameManager.Instance().heroColor = HeroManager.Instance.heroStartColor;

		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	
	/// <summary>
	/// This sets the MainMenu state, destroys the object named MusicPlayer, frees unused assets and
	/// loads build index 0.
	/// </summary>
	void goToMainMenu()
	{
		GameManager.Instance()._gameState = GameState.MainMenu;
		GameManager.Instance().heroColor = GameColor.Blue;
		Time.timeScale = 1;

		Destroy (GameObject.Find ("MusicPlayer"));

		Resources.UnloadUnusedAssets();
		SceneManager.LoadScene(0);
	}

	
	//----------------------...............THE GAME OVER MODALS.............-------------------------------
	void DoGameOverModalWindow(int windowID) 
	{
		// The button and label font sizes are set on the shared skin, so they stay in effect for
		// any GUI drawn after this window.
		GUI.skin.button.fontSize = (int)((5f * Screen.width)/100f);
		GUI.skin.label.fontSize = (int)((5f * Screen.width)/100f);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();

		GUILayout.FlexibleSpace();

		if(GUILayout.Button("Play Again ?"))
		{
			restartGame();
		}
		
		GUILayout.Space((3f * Screen.height)/100);

		if(GUILayout.Button("Back to Main Menu"))
		{
			goToMainMenu();
		}
			
		GUILayout.FlexibleSpace();

		GUILayout.EndVertical();

		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
	}

}
