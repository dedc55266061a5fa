/*
 * Draws the game's main menu with Unity's immediate-mode GUI and turns button presses into scene
 * loads, settings changes and Google Play calls. Awake prepares the Database and GameManager
 * singletons. Each OnGUI pass then draws a pulsing title image, the one screen chosen by _state,
 * and every modal window whose flag is set. Buttons only change _state or those flags, so the new
 * screen appears on the following OnGUI pass. The four difficulty screens show ten levels each
 * from the player record in GameManager and colour each by completion. Pressing a level either
 * loads it, opens a replay prompt through replayLevel, or plays a refusal sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// With this attribute, Awake and OnGUI also run in the editor outside play mode, so the Init calls
/// fire and the menu draws in the Game view while the scene is edited.
/// </summary>
[ExecuteInEditMode]
public class MainMenu : MonoBehaviour {

	// COMPONENTS ----------------------------------------//
	//----------------------------------------------------//

	[Header("GUI")]
	public GUISkin guiSkin;
	/// <summary>
	/// Only its fixedHeight drives layout. OnGUI resets it every pass, and every menu screen starts
	/// its area at that height, so the title band and the menus never overlap.
	/// </summary>
	public GUIStyle titleStyle;
	public Texture titleTexture;
	/// <summary>
	/// Drawn in place of the level name on locked level buttons, on the second rows of the Normal
	/// and Hard screens.
	/// </summary>
	public Texture lockedTexture;
	
	[Header("Other")]
	private Color _color;

	/// <summary>
	/// Played by playNotAvailable when a level that is neither completed nor current is pressed.
	/// </summary>
	public AudioClip notAvailableAudioClip;
	public AudioClip clickingAudioClip;

	//-------------------------------------------------------//
	//-------------------------------------------------------//
	
	// Saved progress and the first-time state reach the menu before it is drawn.
	void Awake () {
		Database.Instance().Init();
		GameManager.Instance().Init();
		// This menu offers no choice of connection mode, so a new player plays offline.
		if(GameManager.Instance().connectionMode == ConnectionMode.NotSet) {
			GameManager.Instance().connectionMode = ConnectionMode.Offline;
			GameManager.Instance().savePlayerSettings(false);
			// Init runs a second time, after the Offline mode has been saved.
			GameManager.Instance().Init();
		}
	}

	// Use this for initialization
	void Start () {
		// Only the alpha of this colour changes afterwards: OnGUI overwrites it on every pass.
		_color = new Color(100, 100, 100, 0.5f);
	}

	// ------------------------------------------------------//
	//--------------------------------------------------------//

	// Update is called once per frame
	void Update () {
		
	}

	// MENU HANDLING ---------------------------------------//
	//------------------------------------------------------//
	
	private MainMenuState _state;
	/// <summary>
	/// Both stay -1 until replayLevel copies them from a completed level. _levelID is the value the
	/// replay prompt later loads as a scene.
	/// </summary>
	private long _levelScore = -1;
	private int _levelID = -1;

	/// <summary>
	/// Loads the scene with build index 1.
	/// </summary>
	private void newGame() {
		Debug.Log("New Game Pressed");
        SceneManager.LoadScene(1);
	}
	
	/// <summary>
	/// The scene to resume is the build index saved under the "Current_Level" key. With no such
	/// key, it only logs and stays on the menu.
	/// </summary>
	private void continueGame() {
		Debug.Log("Continue Game Pressed");

		if(PlayerPrefs.HasKey("Current_Level")) {
            SceneManager.LoadScene(PlayerPrefs.GetInt("Current_Level"));
		} else {
			Debug.Log("No Current Level exists !!");
		}
		
	}
	
	private void moreGames() {
		Debug.Log("More Game Pressed");
		

	}
	
	/// <summary>
	/// Both handlers hand off to the GooglePlayIntegration singleton. The main menu's Leaderboards
	/// and Achievements buttons call them.
	/// </summary>
	private void showLeaderboards() {
		Debug.Log("Show Leaderboards Pressed");
		GooglePlayIntegration.Instance().showLeaderboards();
	}

	private void showAchievements() {
		Debug.Log("Show Achievements Pressed");
		GooglePlayIntegration.Instance().showAchievements();
	}
	
	private void showCredits() {
		Debug.Log("Show Credits Pressed");
	}
	
	/// <summary>
	/// Set by replayLevel and cleared by the prompt's "No, thanks!" button. While it is true, OnGUI
	/// draws the level information window on every pass.
	/// </summary>
	public bool _levelInfoModalVisible = false;
	/// <summary>
	/// These rectangles are rebuilt from the screen size before every ModalWindow call, so a value
	/// stored from an earlier pass is never reused.
	/// </summary>
	private Rect levelInfoModalWindowRect;
	private Rect firstTimeUserModalWindowRect;
	private Rect loadingFromGameCenterModalWindowRect;
	// INTERFACE HANDLING ------------------------------------//
	//--------------------------------------------------------//
	
	
	
	void OnGUI() {
		
		// Font sizes are percentages of the screen width, using integer division where the
		// operands are ints. On a 1920x1080 screen the title becomes 585.6 by 486, labels
		// 9*1920/100 = 172, and buttons (int)86.4 = 86.
		GUI.skin = guiSkin;
		titleStyle.fixedWidth = 30.5f * Screen.width / 100;
		titleStyle.fixedHeight = 45f * Screen.height / 100;
		GUI.skin.label.fontSize = 9 * Screen.width / 100;
		GUI.skin.button.fontSize = (int) (4.5 * Screen.width / 100);

		// TITLE --------------------- //
		//-------------------------- //
		GUI.color = _color;
		// Color is a struct, so GUI.color received a copy before this line. The label below is
		// therefore drawn with the alpha from the previous pass. The cosine at 30 rad/s repeats
		// about every 0.21 seconds.
		_color.a = Mathf.Cos(Time.time * 30f);
		// The title spans the full width and the title style's height. Every menu screen begins
		// its area just below this band.
		GUI.Label(new Rect(0, 0, Screen.width, titleStyle.fixedHeight), titleTexture);
		// Reset to white so the menu and windows drawn next are not tinted by the title's colour.
		GUI.color = Color.white;
		//-------------------------- //
		//-------------------------- //
		
		
		// --------------------------- //
		// MENU LOGIC ---------------- //

		switch(_state) {
			
			case MainMenuState.MainMenu:
				showMainMenu();
				break;
			
			case MainMenuState.Start_Game:
				showStartGameMenu();
				break;
			
			case MainMenuState.Very_Easy:
				showVeryEasyMenu();
				break;

			case MainMenuState.Easy:
				showEasyMenu();
				break;

			case MainMenuState.Normal:
				showNormalMenu();
				break;
			
			case MainMenuState.Hard:
				showHardMenu();
				break;
				
			case MainMenuState.Options:
				showOptionsMenu();
				break;
		}
		// MENU LOGIC ---------------- //
		// --------------------------- //


		if(_levelInfoModalVisible) {
			showLevelInfoModalWindow();
		}

		// This window stays up for as long as both GameManager flags are true. Pressing OK only
		// starts authentication, so the window closes only when GameManager clears one of the
		// flags.
		if(GameManager.Instance().isFirstTimeUser && GameManager.Instance().isUserLocal) {
			showFirstTimeUserModalWindow();
		}

		if(GameManager.Instance().isLoadingFromGameCenter) {
			showLoadingFromGameCenterModalWindow();
		}
		
	}
	
	private void showFirstTimeUserModalWindow() {
		float width = 70f * Screen.width / 100;
		float height = 50f * Screen.height / 100;
		
		// Centres the window on the screen. On 1920x1080 it is 1344 by 540 at (960-672, 540-270) =
		// (288, 270).
		firstTimeUserModalWindowRect = new Rect(Screen.width/2 - width/2, Screen.height/2 - height/2, width, height);
		GUI.skin.window.fontSize = (int) (4.5 * Screen.width / 100);
		
		// Each window uses its own ID (50, 60 and 70). The rectangle returned here is replaced on
		// the next call, so a dragged window snaps back to the centre.
		firstTimeUserModalWindowRect = GUI.ModalWindow(60, firstTimeUserModalWindowRect, DoFirstTimeUserModalWindow, "Welcome to Spirit World Maze");
	}
	
	private void DoFirstTimeUserModalWindow(int windowID) {

		// These sizes and the black label colour stay on the shared skin after this window
		// returns. They carry into anything drawn later until another method sets them again.
		GUI.skin.label.fontSize = (int) (3.7 * Screen.width / 100);
		GUI.skin.button.fontSize = 5 * Screen.width / 100;
		GUI.skin.label.normal.textColor = Color.black;

		GUILayout.BeginHorizontal();
		{
			
			// A 3% margin sits on each side, and the flexible spaces above and below the column
			// centre the text and button vertically.
			GUILayout.Space(3f* Screen.width / 100);
			
			GUILayout.BeginVertical();
			{	
				GUILayout.FlexibleSpace();
				
				GUILayout.Label("As this is your first time running\r\nthe game please login to the\r\nGoogle Play.");
				
				GUILayout.Space(2f* Screen.height / 100);
				
				if(GUILayout.Button("OK")) {
					GooglePlayIntegration.Instance().AuthenticateUser();
				}
				
				GUILayout.FlexibleSpace();
			}
			GUILayout.EndVertical();
			
			GUILayout.Space(3f* Screen.width / 100);
		}		
		GUILayout.EndHorizontal();
	}
	
	private void showLoadingFromGameCenterModalWindow() {
		float width = 70f * Screen.width / 100;
		float height = 30f * Screen.height / 100;
		
		loadingFromGameCenterModalWindowRect = new Rect(Screen.width/2 - width/2, Screen.height/2 - height/2, width, height);
		GUI.skin.window.fontSize = (int) (4.5 * Screen.width / 100);
		
		loadingFromGameCenterModalWindowRect = GUI.ModalWindow(70, loadingFromGameCenterModalWindowRect, DoLoadingFromGameCenterModalWindow, "Synchronizing with Google Play");
		
	}
	
	private void DoLoadingFromGameCenterModalWindow(int windowID) {
		
		GUI.skin.label.fontSize = (int) (3.7 * Screen.width / 100);
		GUI.skin.button.fontSize = 5 * Screen.width / 100;
		GUI.skin.label.normal.textColor = Color.black;
		
		GUILayout.BeginHorizontal();
		{
			
			GUILayout.Space(3f* Screen.width / 100);
			
			GUILayout.BeginVertical();
			{
				GUILayout.Space(5f* Screen.height / 100);

				// The generic message appears only when none of the three loading flags is set.
				// Otherwise each set flag adds its own label, so two or three labels can stack.
				if(!GameManager.Instance().isLoadingScoresFromGameCenter &&
				   !GameManager.Instance().isLoadingAchievementsFromGameCenter &&
				   !GameManager.Instance().isLoadingAchievementDescriptionsFromGameCenter) {

						GUILayout.Label("Please Wait.\r\nLoading...\r\n");

				}

				if(GameManager.Instance().isLoadingScoresFromGameCenter) {
					GUILayout.Label("Please Wait.\r\nLoading Scores...");
				}

				if(GameManager.Instance().isLoadingAchievementsFromGameCenter) {
					GUILayout.Label("Please Wait.\r\nLoading Achievements...");
				}

				if(GameManager.Instance().isLoadingAchievementDescriptionsFromGameCenter) {
					GUILayout.Label("Please Wait.\r\nLoading Achievement Descriptions...");
				}

				
				// A single flexible space at the bottom keeps the labels near the top, below the
				// 5% gap.
				GUILayout.FlexibleSpace();
			}
			GUILayout.EndVertical();
			
			GUILayout.Space(3f* Screen.width / 100);
		}		
		GUILayout.EndHorizontal();
	}
	
	/// <summary>
	/// Wider than tall on a portrait screen: 60% of the width by 70% of the height, centred the
	/// same way as the other windows.
	/// </summary>
	private void showLevelInfoModalWindow() {
		float width = 60f * Screen.width / 100;
		float height = 70f * Screen.height / 100;
		
		levelInfoModalWindowRect = new Rect(Screen.width/2 - width/2, Screen.height/2 - height/2, width, height);
		GUI.skin.window.fontSize = (int) (4.5 * Screen.width / 100);
		
		levelInfoModalWindowRect = GUI.ModalWindow(50, levelInfoModalWindowRect, DoLevelInfoModalWindow, "Level Information");
	}
	
	private void DoLevelInfoModalWindow(int id) {

		GUI.skin.button.fontSize = 5 * Screen.width / 100;
		GUI.skin.label.fontSize = 5 * Screen.width / 100;
		GUI.skin.label.normal.textColor = Color.green;

		GUILayout.BeginHorizontal();
		{	
			
			GUILayout.Space(3f* Screen.width / 100);
			
			GUILayout.BeginVertical();
			{
				GUILayout.FlexibleSpace();
				
				GUILayout.Label("Already completed.");
	
				GUILayout.Space(3f* Screen.height / 100);

				// Loads the scene whose build index equals the id saved by replayLevel, not the
				// level's slot in the grid. The visibility flag is not cleared here.
				if(GUILayout.Button("Replay Level")) {
					startLevel(_levelID);
				}
				
				GUILayout.Space(3f* Screen.height / 100);

				if(GUILayout.Button("No, thanks!")) {
					_levelInfoModalVisible = false;
				}

				GUILayout.FlexibleSpace();

			}
			GUILayout.EndVertical();

			GUILayout.Space(3f* Screen.width / 100);
		}
		GUILayout.EndHorizontal();
		
		// Green is restored to white afterwards so the level grids drawn on later passes do not
		// inherit it.
		GUI.skin.label.normal.textColor = Color.white;
	}
	
	/// <summary>
	/// Two centred columns below the title: Start Game and Options on the left, Leaderboards and
	/// Achievements on the right.
	/// </summary>
	private void showMainMenu() {
		GUI.skin.label.fontSize = 9 * Screen.width / 100;
		GUI.skin.button.fontSize = (int) (6.5 * Screen.width / 100);
		
		float width = 20f * Screen.width / 100;
		
		GUILayout.BeginArea(new Rect(0,titleStyle.fixedHeight,Screen.width,Screen.height - titleStyle.fixedHeight));
		
		GUILayout.BeginHorizontal();
		{
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			if(GUILayout.Button("Start Game")) {
				_state = MainMenuState.Start_Game;
			}

			if(GUILayout.Button("Options")) {
				_state = MainMenuState.Options;
			}
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();

			GUILayout.BeginVertical();

			GUILayout.FlexibleSpace();

			if(GUILayout.Button("Leaderboards")) {
				showLeaderboards();
			}

			if(GUILayout.Button("Achievements")) {
				showAchievements();
			}

			GUILayout.FlexibleSpace();

			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();

		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();
	}
	
	private void showOptionsMenu() {
		
		GUI.skin.label.fontSize = 9 * Screen.width / 100;
		GUI.skin.button.fontSize = (int) (6.5 * Screen.width / 100);
		
		GUILayout.BeginArea(new Rect(0,titleStyle.fixedHeight,Screen.width,Screen.height - titleStyle.fixedHeight));
		GUILayout.BeginHorizontal();
		{
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			
			// The colour and caption show the setting as it was before this pass's click. The
			// toggle applies immediately in memory but is only saved by "Back to Menu".
			GUI.skin.button.normal.textColor = GameManager.Instance().musicEnabled ? Color.green : Color.red;

			if(GUILayout.Button(GameManager.Instance().musicEnabled? "Music On" : "Music Off")) {
				GameManager.Instance().musicEnabled = !GameManager.Instance().musicEnabled;
			}
			
			GUI.skin.button.normal.textColor = GameManager.Instance().soundsEnabled ? Color.green : Color.red;
			
			if(GUILayout.Button(GameManager.Instance().soundsEnabled? "Sounds On" : "Sounds Off")) {
				GameManager.Instance().soundsEnabled = !GameManager.Instance().soundsEnabled;
			}
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();

			// Resets the button colour so the Back button is not tinted by the last toggle's
			// colour.
			GUI.skin.button.normal.textColor = Color.white;	
			
			if(GUILayout.Button("Back to Menu")) {
				_state = MainMenuState.MainMenu;

				// Saves music and sound choices together when leaving the screen.
				GameManager.Instance().savePlayerSettings(false);
			}
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	
	private void showStartGameMenu() {
		
		GUI.skin.label.fontSize = 4 * Screen.width / 100;
		GUI.skin.button.fontSize = 6 * Screen.width / 100;
		
		GUILayout.BeginArea(new Rect(0,titleStyle.fixedHeight,Screen.width,Screen.height - titleStyle.fixedHeight));
		GUILayout.BeginHorizontal();
		{	
			GUILayout.FlexibleSpace();

			GUILayout.BeginVertical();

			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();

			GUILayout.BeginVertical();

			// A 2x2 grid: the left column holds Very Easy and Normal, and the right holds Easy and
			// Hard. Each button only sets the next screen.
			if(GUILayout.Button("Very Easy Mode")) {
				_state = MainMenuState.Very_Easy;
				
			}
			if(GUILayout.Button("Normal Mode")) {
				_state = MainMenuState.Normal;
				
			}

			GUILayout.EndVertical();

			GUILayout.BeginVertical();

			if(GUILayout.Button("Easy Mode")) {
				_state = MainMenuState.Easy;
				
			}	
			
			if(GUILayout.Button("Hard Mode")) {
				_state = MainMenuState.Hard;
				
			}

			GUILayout.EndVertical();

			GUILayout.EndHorizontal();
			
			
			if(GUILayout.Button("Back to Main Menu")) {
				_state = MainMenuState.MainMenu;
				
			}

			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();

		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	private void showVeryEasyMenu() {
		
		GUI.skin.label.fontSize = 5 * Screen.width / 100;
		GUI.skin.button.fontSize = 7 * Screen.width / 100;

		GUILayout.BeginArea(new Rect(0,titleStyle.fixedHeight,Screen.width,Screen.height - titleStyle.fixedHeight));
		
		GUILayout.BeginVertical();

		GUILayout.Label("Very Easy Mode / Choose Level");

		GUILayout.EndVertical();

		GUILayout.BeginHorizontal();
		{	
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginVertical();

			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();
			// Levels 1 to 10 fill two rows of five. Easy, Normal and Hard use 11 to 20, 21 to 30
			// and 31 to 40, so the player's levels list needs at least 41 entries.
			for(int i=1; i<6; i++) {
				Level _level = GameManager.Instance().thePlayer.levels[i];

				// Yellow marks completed and red the rest, and green for the current level
				// overrides both. For example, a level both completed and current shows green.
				if(_level.isCompleted) {
					GUI.skin.button.normal.textColor = Color.yellow;
				} else {
					GUI.skin.button.normal.textColor = Color.red;
				}

				if(_level.isCurrent) {
					GUI.skin.button.normal.textColor = Color.green;
				}

				// The three checks are not exclusive. A level that is both completed and current
				// sets the replay flag and also loads scene i, the grid slot used as a build
				// index.
				if(GUILayout.Button(_level.name)) {
					if(_level.isCompleted) {
						replayLevel(i);
					}

					if(_level.isCurrent) {
						startLevel(i);
					}

					if(!_level.isCompleted && !_level.isCurrent) {
						playNotAvailable();
					}
				}
			}
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			for(int i=6; i<11; i++) {
				Level _level = GameManager.Instance().thePlayer.levels[i];
				
				if(_level.isCompleted) {
					GUI.skin.button.normal.textColor = Color.yellow;
				} else {
					GUI.skin.button.normal.textColor = Color.red;
				}
				
				if(_level.isCurrent) {
					GUI.skin.button.normal.textColor = Color.green;
				}

				if(GUILayout.Button(_level.name)) {
					if(_level.isCompleted) {
						replayLevel(i);
					}

					if(_level.isCurrent) {
						startLevel(i);
					}

					if(!_level.isCompleted && !_level.isCurrent) {
						playNotAvailable();
					}
				}
			}
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();

			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			
			// White again before Back, since the last level button left its colour on the shared
			// skin.
			GUI.skin.button.normal.textColor = Color.white;
			
			// Returns to the difficulty choice, not the main menu.
			if(GUILayout.Button("Back")) {
				_state = MainMenuState.Start_Game;
			}
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();

			GUILayout.FlexibleSpace();
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	private void showEasyMenu() {
		
		GUI.skin.label.fontSize = 5 * Screen.width / 100;
		GUI.skin.button.fontSize = 7 * Screen.width / 100;
		
		GUILayout.BeginArea(new Rect(0,titleStyle.fixedHeight,Screen.width,Screen.height - titleStyle.fixedHeight));
		
		GUILayout.BeginVertical();
		
		GUILayout.Label("Easy Mode / Choose Level");
		
		GUILayout.EndVertical();
		
		GUILayout.BeginHorizontal();
		{	
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();
			// Same layout, colours and click rules as the Very Easy grid, for levels 11 to 20.
			for(int i=11; i<16; i++) {
				Level _level = GameManager.Instance().thePlayer.levels[i];
				
				if(_level.isCompleted) {
					GUI.skin.button.normal.textColor = Color.yellow;
				} else {
					GUI.skin.button.normal.textColor = Color.red;
				}
				
				if(_level.isCurrent) {
					GUI.skin.button.normal.textColor = Color.green;
				}
				
				if(GUILayout.Button(_level.name)) {
					if(_level.isCompleted) {
						replayLevel(i);
					}
					
					if(_level.isCurrent) {
						startLevel(i);
					}
					
					if(!_level.isCompleted && !_level.isCurrent) {
						playNotAvailable();
					}
				}
			}
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			for(int i=16; i<21; i++) {
				Level _level = GameManager.Instance().thePlayer.levels[i];
				
				if(_level.isCompleted) {
					GUI.skin.button.normal.textColor = Color.yellow;
				} else {
					GUI.skin.button.normal.textColor = Color.red;
				}
				
				if(_level.isCurrent) {
					GUI.skin.button.normal.textColor = Color.green;
				}
				
				if(GUILayout.Button(_level.name)) {
					if(_level.isCompleted) {
						replayLevel(i);
					}
					
					if(_level.isCurrent) {
						startLevel(i);
					}
					
					if(!_level.isCompleted && !_level.isCurrent) {
						playNotAvailable();
					}
				}
			}
			GUILayout.EndHorizontal();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			
			GUI.skin.button.normal.textColor = Color.white;
			
			if(GUILayout.Button("Back")) {
				_state = MainMenuState.Start_Game;
			}
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	private void showNormalMenu() {
		
		GUI.skin.label.fontSize = 5 * Screen.width / 100;
		GUI.skin.button.fontSize = 7 * Screen.width / 100;
		
		GUILayout.BeginArea(new Rect(0,titleStyle.fixedHeight,Screen.width,Screen.height - titleStyle.fixedHeight));
		
		GUILayout.BeginVertical();
		
		GUILayout.Label("Normal Mode / Choose Level");
		
		GUILayout.EndVertical();
		
		GUILayout.BeginHorizontal();
		{	
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();
			// Levels 21 to 30. Only the second row checks isLocked.
			for(int i=21; i<26; i++) {
				Level _level = GameManager.Instance().thePlayer.levels[i];
				
				if(_level.isCompleted) {
					GUI.skin.button.normal.textColor = Color.yellow;
				} else {
					GUI.skin.button.normal.textColor = Color.red;
				}
				
				if(_level.isCurrent) {
					GUI.skin.button.normal.textColor = Color.green;
				}
				
				if(GUILayout.Button(_level.name)) {
					if(_level.isCompleted) {
						replayLevel(i);
					}
					
					if(_level.isCurrent) {
						startLevel(i);
					}
					
					if(!_level.isCompleted && !_level.isCurrent) {
						playNotAvailable();
					}
				}
			}
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			for(int i=26; i<31; i++) {
				Level _level = GameManager.Instance().thePlayer.levels[i];
				
				if(_level.isCompleted) {
					GUI.skin.button.normal.textColor = Color.yellow;
				} else {
					GUI.skin.button.normal.textColor = Color.red;
				}
				
				if(_level.isCurrent) {
					GUI.skin.button.normal.textColor = Color.green;
				}

				// Grey applies after the other colour checks, so it wins for a locked level.
				if(_level.isLocked) {
					GUI.skin.button.normal.textColor = Color.grey;
				}

				if(_level.isLocked) {
					// Copying the skin's button style gives the locked icon its own fixed size
					// without changing the shared button style. It is rebuilt on every pass.
					GUIStyle lockedStyle = new GUIStyle(guiSkin.button);
					// Both sides use the screen width, so the icon is square: 211 by 211 on a
					// 1920-wide screen.
					lockedStyle.fixedWidth = 11f * Screen.width / 100;
					lockedStyle.fixedHeight = 11f * Screen.width / 100;

					// The click result is discarded, so pressing a locked level does nothing, not
					// even the refusal sound.
					GUILayout.Button(lockedTexture, lockedStyle);
				} else if(GUILayout.Button(_level.name)) {
					if(_level.isCompleted) {
						replayLevel(i);
					}
					
					if(_level.isCurrent) {
						startLevel(i);
					}
					
					if(!_level.isCompleted && !_level.isCurrent) {
						playNotAvailable();
					}
				}
			}
			GUILayout.EndHorizontal();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			
			GUI.skin.button.normal.textColor = Color.white;
			
			if(GUILayout.Button("Back")) {
				_state = MainMenuState.Start_Game;
			}
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	private void showHardMenu() {
		
		GUI.skin.label.fontSize = 5 * Screen.width / 100;
		GUI.skin.button.fontSize = 7 * Screen.width / 100;
		
		GUILayout.BeginArea(new Rect(0,titleStyle.fixedHeight,Screen.width,Screen.height - titleStyle.fixedHeight));
		
		GUILayout.BeginVertical();
		
		GUILayout.Label("Hard Mode / Choose Level");
		
		GUILayout.EndVertical();
		
		GUILayout.BeginHorizontal();
		{	
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();
			// Levels 31 to 40, with a locked icon possible only in the second row.
			for(int i=31; i<36; i++) {
				Level _level = GameManager.Instance().thePlayer.levels[i];
				
				if(_level.isCompleted) {
					GUI.skin.button.normal.textColor = Color.yellow;
				} else {
					GUI.skin.button.normal.textColor = Color.red;
				}
				
				if(_level.isCurrent) {
					GUI.skin.button.normal.textColor = Color.green;
				}
				
				if(GUILayout.Button(_level.name)) {
					if(_level.isCompleted) {
						replayLevel(i);
					}
					
					if(_level.isCurrent) {
						startLevel(i);
					}
					
					if(!_level.isCompleted && !_level.isCurrent) {
						playNotAvailable();
					}
				}
			}
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			for(int i=36; i<41; i++) {
				Level _level = GameManager.Instance().thePlayer.levels[i];
				
				if(_level.isCompleted) {
					GUI.skin.button.normal.textColor = Color.yellow;
				} else {
					GUI.skin.button.normal.textColor = Color.red;
				}
				
				if(_level.isCurrent) {
					GUI.skin.button.normal.textColor = Color.green;
				}

				if(_level.isLocked) {
					GUIStyle lockedStyle = new GUIStyle(guiSkin.button);
					lockedStyle.fixedWidth = 11f * Screen.width / 100;
					lockedStyle.fixedHeight = 11f * Screen.width / 100;
					
					GUILayout.Button(lockedTexture, lockedStyle);
				} else if(GUILayout.Button(_level.name)) {
					if(_level.isCompleted) {
						replayLevel(i);
					}
					
					if(_level.isCurrent) {
						startLevel(i);
					}
					
					if(!_level.isCompleted && !_level.isCurrent) {
						playNotAvailable();
					}
				}
			}
			GUILayout.EndHorizontal();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			
			GUI.skin.button.normal.textColor = Color.white;
			
			if(GUILayout.Button("Back")) {
				_state = MainMenuState.Start_Game;
			}
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	/// <summary>
	/// Reads the chosen level's high score and id from the player record and then raises the flag
	/// that shows the replay prompt on the next pass.
	/// </summary>
	private void replayLevel(int _index) {
		_levelScore = GameManager.Instance().thePlayer.levels[_index].high_score;
		_levelID = GameManager.Instance().thePlayer.levels[_index].id;
		_levelInfoModalVisible = true;
	}

	/// <summary>
	/// The argument is used directly as a build index, so level slot i must match scene i in the
	/// build settings.
	/// </summary>
	private void startLevel(int _levelNumber) {
        SceneManager.LoadScene(_levelNumber);		
	}

	private void playNotAvailable() {
		// PlayClipAtPoint creates a temporary audio source at this object's position that goes
		// away once the clip ends.
		AudioSource.PlayClipAtPoint(notAvailableAudioClip, transform.position);
	}
}
