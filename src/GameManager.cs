/*
 * GameManager is a single ScriptableObject that holds player preferences, session state, hero
 * color, scores and achievement data, and persists them through Unity's PlayerPrefs. Init reads
 * the stored settings first and then branches on the restored connectionMode: offline restores the
 * last player ID and that player's data, online hands control to GooglePlayIntegration, and NotSet
 * only marks the user as first-time. Player data is binary-serialized, Base64-encoded and stored
 * under a key equal to lastPlayerID, while the fixed key "lastPlayerID" records which key to read
 * back. Achievement and score reports go through GooglePlayIntegration, and checkAchievements
 * reports nothing for a local user.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine; 
using UnityEngine.SocialPlatforms;  
using UnityEngine.Advertisements;


/// <summary>
/// Serializable container for an achievement's revealed and unlocked flags, name and description,
/// all defaulting to false or empty.
/// </summary>
[Serializable]
public class EarnedAchievementDescriptionFromGooglePlayOld {
    public bool isRevealed = false;
    public bool isUnlocked = false;
    public string name = string.Empty;
    public string description = string.Empty;
}
/// <summary>
/// Serializable container for an earned achievement's title, point value and image; points starts
/// at -1 until something assigns it.
/// </summary>
[Serializable]
public class EarnedAchievementDescriptionFromGooglePlay {
    public string title = string.Empty;
    public int points = -1;
    public Texture2D image;
}
/// <summary>
/// Derives from ScriptableObject, so its one instance comes from CreateInstance inside Nested
/// rather than from new, and callers reach it through Instance().
/// </summary>
public class GameManager : ScriptableObject
{
    /// <summary>
    /// Parameterless callback type fired by the heroColor setter after the new color has been
    /// stored.
    /// </summary>
    public delegate void onHeroColorChangedDelegate();
    public GameLanguage  language;
    public bool musicEnabled = true;
    public bool soundsEnabled = true;
    public JoystickSide joystickSide = JoystickSide.Right;
    /// <summary>
    /// Stored in PlayerPrefs as an int under "connectionMode"; loadPlayerSettings restores it
    /// before Init decides which initialization path to run.
    /// </summary>
    public ConnectionMode connectionMode = ConnectionMode.NotSet; // it uses for handling current connection mode: Offline or Online
    /// <summary>
    /// Subscribers are invoked from the heroColor setter, after both this object and HeroManager
    /// hold the new color.
    /// </summary>
    public onHeroColorChangedDelegate onHeroColorChanged;

    // State
    public GameState _gameState;



    /// <summary>
    /// Replaced as a whole when saved data is loaded, so any reference to the old ThePlayer object
    /// taken earlier no longer reflects the live data.
    /// </summary>
    public ThePlayer thePlayer = new ThePlayer();
    public bool isFirstTimeUser;
    /// <summary>
    /// Set true by the offline initialization; checkAchievements returns immediately while it is
    /// true.
    /// </summary>
    public bool isUserLocal;
    /// <summary>
    /// Written through LoadingFrom so that loadingFromDelegate listeners are told about every
    /// change.
    /// </summary>
    public bool isLoadingFromGameCenter;
    public bool isLoadingScoresFromGameCenter;
    public bool isLoadingAchievementsFromGameCenter;
    public bool isLoadingAchievementDescriptionsFromGameCenter;
    public bool doesUserEarnedAnAchievement;


// state
    public float remainingTime;
    public bool isRemainingTimeAlmostUp = false;



// Hero Color Control from other classes
    private GameColor _heroColor = GameColor.White;
    /// <summary>
    /// Setting the color updates the backing field, pushes the value to HeroManager.Instance, then
    /// raises onHeroColorChanged, so handlers that read either copy see the new color.
    /// </summary>
    public GameColor      heroColor 
    {
        get
        {
            return _heroColor;
        }
        set{
            _heroColor = value; 
            HeroManager.Instance.heroColor = value;
// trigger event
            if(onHeroColorChanged != null)
            {
                onHeroColorChanged();
            }
        }
    }

    /// <summary>
    /// Independent of heroColor; the heroColor setter never writes this field.
    /// </summary>
    public GameColor      currentHeroColor = GameColor.White;
// Next Level controller
    public int      _nextLevelID = -1;

// Score Management
    public string lastPlayerID = string.Empty;
    public Int64  _currentScore = -1;
    public Int64  _totalScore = -1;


// Main Camera Control & Other Camera Controls
    public float _gameCameraY = 17f;

// Achievements names, ids, and completed states
    public AchievementByPlatform[] achievements =
    {
        new AchievementByPlatform("become_blue_25_times", "become_blue_25_times", "CgkIw96Ki-YfEAIQUg", false),
        new AchievementByPlatform("become_green_25_times", "become_green_25_times", "CgkIw96Ki-YfEAIQUw", false),
        new AchievementByPlatform("become_orange_25_times", "become_orange_25_times", "CgkIw96Ki-YfEAIQVA", false),
        new AchievementByPlatform("become_purple_25_times", "become_purple_25_times", "CgkIw96Ki-YfEAIQVQ", false),
        new AchievementByPlatform("become_red_25_times", "become_red_25_times", "CgkIw96Ki-YfEAIQVg", false),
        new AchievementByPlatform("become_yellow_25_times", "become_yellow_25_times", "CgkIw96Ki-YfEAIQVw", false),


   new AchievementByPlatform("very_easy_level_01_complete", "very_easy_level_01_complete", "CgkIw96Ki-YfEAIQKQ", false),
   new AchievementByPlatform("very_easy_level_02_complete", "very_easy_level_02_complete", "CgkIw96Ki-YfEAIQKg", false),
   new AchievementByPlatform("very_easy_level_03_complete", "very_easy_level_03_complete", "CgkIw96Ki-YfEAIQKw", false),
   new AchievementByPlatform("very_easy_level_04_complete", "very_easy_level_04_complete", "CgkIw96Ki-YfEAIQLA", false),
   new AchievementByPlatform("very_easy_level_05_complete", "very_easy_level_05_complete", "CgkIw96Ki-YfEAIQLQ", false),
   new AchievementByPlatform("very_easy_level_06_complete", "very_easy_level_06_complete", "CgkIw96Ki-YfEAIQLg", false),
   new AchievementByPlatform("very_easy_level_07_complete", "very_easy_level_07_complete", "CgkIw96Ki-YfEAIQLw", false),
   new AchievementByPlatform("very_easy_level_08_complete", "very_easy_level_08_complete", "CgkIw96Ki-YfEAIQMA", false),
   new AchievementByPlatform("very_easy_level_09_complete", "very_easy_level_09_complete", "CgkIw96Ki-YfEAIQMQ", false),
   new AchievementByPlatform("very_easy_level_10_complete", "very_easy_level_10_complete", "CgkIw96Ki-YfEAIQMg", false),

   new AchievementByPlatform("easy_level_01_complete", "easy_level_01_complete", "CgkIw96Ki-YfEAIQMw", false),
   new AchievementByPlatform("easy_level_02_complete", "easy_level_02_complete", "CgkIw96Ki-YfEAIQNA", false),
   new AchievementByPlatform("easy_level_03_complete", "easy_level_03_complete", "CgkIw96Ki-YfEAIQNQ", false),
   new AchievementByPlatform("easy_level_04_complete", "easy_level_04_complete", "CgkIw96Ki-YfEAIQNg", false),
   new AchievementByPlatform("easy_level_05_complete", "easy_level_05_complete", "CgkIw96Ki-YfEAIQNw", false),
   new AchievementByPlatform("easy_level_06_complete", "easy_level_06_complete", "CgkIw96Ki-YfEAIQOA", false),
   new AchievementByPlatform("easy_level_07_complete", "easy_level_07_complete", "CgkIw96Ki-YfEAIQOQ", false),
   new AchievementByPlatform("easy_level_08_complete", "easy_level_08_complete", "CgkIw96Ki-YfEAIQOg", false),
   new AchievementByPlatform("easy_level_09_complete", "easy_level_09_complete", "CgkIw96Ki-YfEAIQOw", false),
   new AchievementByPlatform("easy_level_10_complete", "easy_level_10_complete", "CgkIw96Ki-YfEAIQPA", false),

   new AchievementByPlatform("normal_level_01_complete", "normal_level_01_complete", "CgkIw96Ki-YfEAIQPQ", false),
   new AchievementByPlatform("normal_level_02_complete", "normal_level_02_complete", "CgkIw96Ki-YfEAIQPw", false),
   new AchievementByPlatform("normal_level_03_complete", "normal_level_03_complete", "CgkIw96Ki-YfEAIQQA", false),
   new AchievementByPlatform("normal_level_04_complete", "normal_level_04_complete", "CgkIw96Ki-YfEAIQQQ", false),
   new AchievementByPlatform("normal_level_05_complete", "normal_level_05_complete", "CgkIw96Ki-YfEAIQQg", false),
   new AchievementByPlatform("normal_level_06_complete", "normal_level_06_complete", "CgkIw96Ki-YfEAIQQw", false),
   new AchievementByPlatform("normal_level_07_complete", "normal_level_07_complete", "CgkIw96Ki-YfEAIQRA", false),
   new AchievementByPlatform("normal_level_08_complete", "normal_level_08_complete", "CgkIw96Ki-YfEAIQRQ", false),
   new AchievementByPlatform("normal_level_09_complete", "normal_level_09_complete", "CgkIw96Ki-YfEAIQRg", false),
   new AchievementByPlatform("normal_level_10_complete", "normal_level_10_complete", "CgkIw96Ki-YfEAIQRw", false),

   new AchievementByPlatform("hard_level_01_complete", "hard_level_01_complete", "CgkIw96Ki-YfEAIQSA", false),
   new AchievementByPlatform("hard_level_02_complete", "hard_level_02_complete", "CgkIw96Ki-YfEAIQSQ", false),
   new AchievementByPlatform("hard_level_03_complete", "hard_level_03_complete", "CgkIw96Ki-YfEAIQSg", false),
   new AchievementByPlatform("hard_level_04_complete", "hard_level_04_complete", "CgkIw96Ki-YfEAIQSw", false),
   new AchievementByPlatform("hard_level_05_complete", "hard_level_05_complete", "CgkIw96Ki-YfEAIQTA", false),
   new AchievementByPlatform("hard_level_06_complete", "hard_level_06_complete", "CgkIw96Ki-YfEAIQTQ", false),
   new AchievementByPlatform("hard_level_07_complete", "hard_level_07_complete", "CgkIw96Ki-YfEAIQTg", false),
   new AchievementByPlatform("hard_level_08_complete", "hard_level_08_complete", "CgkIw96Ki-YfEAIQTw", false),
   new AchievementByPlatform("hard_level_09_complete", "hard_level_09_complete", "CgkIw96Ki-YfEAIQUA", false),
   new AchievementByPlatform("hard_level_10_complete", "hard_level_10_complete", "CgkIw96Ki-YfEAIQUQ", false)

    };

// Game Preferences Controls

    private bool debugLevelsData = false;

    // ads and without ads mode
    public int AdsToSeeToGetLife = 1;

    /// <summary>
    /// Private so other classes cannot construct it directly; the single instance is created in
    /// Nested.
    /// </summary>
    private GameManager()
    {
    }

// Singleton ---------------
    private class Nested
    {
        // Explicit static constructor to tell C# compiler
        // not to mark type as beforefieldinit
        static Nested()
        {
        }

        /// <summary>
        /// The static constructor above keeps this initializer lazy: the instance is created on the
        /// first call to Instance(), not when GameManager is first touched. The cast is needed
        /// because CreateInstance(string) returns a ScriptableObject.
        /// </summary>
        internal static readonly GameManager instance = (GameManager)GameManager.CreateInstance("GameManager");
    }

    /// <summary>
    /// Asks Unity to keep this object alive across scene loads.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Order matters: loadPlayerSettings must run first because connectionMode is only known after
    /// it is read from PlayerPrefs. The three checks are independent ifs, but connectionMode holds
    /// one value, so exactly one branch runs for the three listed modes.
    /// </summary>
    public void Init()
    {
        //Read the player settings from registry
        Debug.Log("GameManager Init Called!!");
        loadPlayerSettings();
        if (connectionMode == ConnectionMode.Offline)
        {
            Debug.Log("Initializing for Connection mode: Offline");
            InitializeForOffline();
        }
        if (connectionMode == ConnectionMode.Online)
        {
            Debug.Log("Initializing for Connection mode: Online");
            InitializeForOnline();
        }
        if (connectionMode == ConnectionMode.NotSet)
        {
            Debug.Log("Initializing for Connection mode: NotSet");
            // With no saved mode the player has never chosen one, so no player data is loaded
            // here.
            isFirstTimeUser = true;
        }
    }
    /// <summary>
    /// Reuses the player ID saved by savePlayerDataByLastPlayerID when there is one; otherwise the
    /// player becomes "local", and later saves store data under that key.
    /// </summary>
    private void InitializeForOffline()
    {
        // handling local or server user

       if (PlayerPrefs.HasKey("lastPlayerID"))
       {
            // Instance() is this same object when called through the singleton, so these writes
            // reach the same fields as the else branch.
            Instance().lastPlayerID = PlayerPrefs.GetString("lastPlayerID");
            Instance().isFirstTimeUser = false;
       }
       else
       {
            lastPlayerID = "local";
            isFirstTimeUser = true;
       }

        // Clears the loading flag and notifies any loadingFromDelegate listener that loading is
        // not in progress.
        LoadingFrom(false);
        isUserLocal = true;

       // _debug is a literal true, so these four log lines run on every offline initialization.
       bool _debug = true;
        if (_debug)
        {
            MyDebug.Instance().Log("isFirstTimeUser = " + Instance().isFirstTimeUser);
            MyDebug.Instance().Log("isUserLocal = " + Instance().isUserLocal);
            MyDebug.Instance().Log("PlayerPrefs.HasKey(\"lastPlayerID\") = " + PlayerPrefs.HasKey("lastPlayerID"));
            MyDebug.Instance().Log("PlayerPrefs.GetString(\"lastPlayerID\") = " + PlayerPrefs.GetString("lastPlayerID"));
        }

       // A first-time user has no saved data under lastPlayerID, so loading is skipped and
       // thePlayer keeps its freshly constructed values.
       if (!isFirstTimeUser)
       {
            loadPlayerDataByLastPlayerID();
       }
    }
    /// <summary>
    /// Callback type that receives the new loading state whenever LoadingFrom changes it.
    /// </summary>
    public delegate void LoadingFromDelegate(bool isLoading);
    public LoadingFromDelegate loadingFromDelegate;
    /// <summary>
    /// Single setter for isLoadingFromGameCenter that also raises loadingFromDelegate with the same
    /// value.
    /// </summary>
    public void LoadingFrom(bool _isLoading)
    {
       isLoadingFromGameCenter = _isLoading;
        if (loadingFromDelegate != null)
        {
            loadingFromDelegate(_isLoading);
        }
    }
    /// <summary>
    /// Online setup is delegated entirely to GooglePlayIntegration; no player data is read from
    /// PlayerPrefs on this path.
    /// </summary>
    public void InitializeForOnline()
    {
        GooglePlayIntegration.Instance().Init();
    }

    void Start()
    {

    }

    void Update()
    {

    }
//--------------------------------
//  GAME MANAGER FUNCTIONS
// -------------------------------

  // COLOR
    public Color getColorFromGameColor(GameColor theColor = GameColor.White)
    {
        // White is the fallback, so any GameColor value not listed in the switch returns opaque
        // white.
        Color result = Color.white;
        switch (theColor)
        {
            case GameColor.Blue:
                result = getColorFromPS( 92f, 194f, 255f, 255f );
                break;
            case GameColor.Green:
                result = getColorFromPS( 0f, 255f, 0f, 255f );
                break;
            case GameColor.Orange:
                result = getColorFromPS( 210f, 76f, 3f, 255f );
                break;
            case GameColor.Purple:
                result = getColorFromPS( 255f, 0f, 162f, 255f );
                break;
            case GameColor.Red:
                result = getColorFromPS( 255f, 0f, 0f, 255f );
                break;
            case GameColor.Yellow:
                result = getColorFromPS( 255f, 255f, 0f, 255f );
                break;

            case GameColor.White:
                result = getColorFromPS( 255f, 255f, 255f, 255f );
                break;

            case GameColor.Grey:
                // Grey alone has a reduced alpha: 200/255 is about 0.78, so it draws partly
                // transparent.
                result = getColorFromPS( 200f, 200f, 200f, 200f );
                break;
         }
        return result;
    }

    /// <summary>
    /// Converts 0–255 channel values to Unity's 0–1 range; for example Blue's 92, 194, 255, 255
    /// becomes about 0.361, 0.761, 1, 1.
    /// </summary>
    private Color getColorFromPS(float r, float g, float b, float a)
    {
        return new Color ( r/255, g/255, b/255, a/255 );
    }

//-------------------------------------------
// GAME PREFERENCES
// -------------------------------------------
    public void loadPlayerSettings()
    {
        // Each value is applied only if its key exists, so on a first run the field defaults
        // declared above stay in place.
        Debug.Log("GameManager: loadPlayerSettings() Called !!");
        if (PlayerPrefs.HasKey( "musicEnabled"))
        {
            // Booleans are stored as ints by savePlayerSettings; Convert.ToBoolean maps 0 to false
            // and any other value to true.
            musicEnabled = Convert.ToBoolean(PlayerPrefs.GetInt("musicEnabled"));
        }

        if (PlayerPrefs.HasKey("soundsEnabled"))
        {
            soundsEnabled = Convert.ToBoolean(PlayerPrefs.GetInt("soundsEnabled"));
        }

        if (PlayerPrefs.HasKey("joystickSide"))
        {
            // The enum casts mirror the Convert.ToInt32 used when saving; an int with no matching
            // enum member is still cast without error.
            joystickSide = (JoystickSide) PlayerPrefs.GetInt("joystickSide");
        }

        if (PlayerPrefs.HasKey("language"))
        {
            language = (GameLanguage)PlayerPrefs.GetInt("language");
        }
        if (PlayerPrefs.HasKey("connectionMode"))
        {
            connectionMode = (ConnectionMode)PlayerPrefs.GetInt("connectionMode");
        }



// special debug for players data
        if (debugLevelsData)
        {
            // Called before any player data is loaded, so the log shows thePlayer's default level
            // values.
            showLevelsData(false);
        }
    }
    /// <summary>
    /// Uses lastPlayerID itself as the PlayerPrefs key; if no entry exists, thePlayer is left
    /// untouched.
    /// </summary>
    public void loadPlayerDataByLastPlayerID()
    {
        if (PlayerPrefs.HasKey(lastPlayerID))
        {
            // A malformed stored string makes Convert.FromBase64String throw FormatException,
            // which is not caught here.
            thePlayer = PlayerDataDeserializeFromBase64String(PlayerPrefs.GetString(lastPlayerID));
// special debug for players data
            if (debugLevelsData)
            {
                showLevelsData(true);
            }
        }
    }
    /// <summary>
    /// Logs every level of thePlayer; the flag only changes the "Before Load"/"After Load" prefix
    /// so the two dumps can be told apart.
    /// </summary>
    public void showLevelsData(bool dataLoaded)
    {
        for (int i = 0; i < thePlayer.levels.Length; ++i)
        {
            if (!dataLoaded)
            {
                Debug.Log("Before Load: thePlayer.levels[" + i + "] id = " + thePlayer.levels[i].id + 
                                                                                        " name = " + thePlayer.levels[i].name + 
                                                                                        " high_score = " + thePlayer.levels[i].high_score +
                                                                                        " score_multiplier = " + thePlayer.levels[i].score_multiplier + 
                                                                                        " isCompleted = " + thePlayer.levels[i].isCompleted + 
                                                                                        " isCurrent = " + thePlayer.levels[i].isCurrent);
            }
            else
            {
                Debug.Log("After Load: thePlayer.levels[" + i + "] id = " + thePlayer.levels[i].id + 
                                                                                        " name = " + thePlayer.levels[i].name + 
                                                                                        " high_score = " + thePlayer.levels[i].high_score + 
                                                                                        " score_multiplier = " + thePlayer.levels[i].score_multiplier + 
                                                                                        " isCompleted = " + thePlayer.levels[i].isCompleted + 
                                                                                        " isCurrent = " + thePlayer.levels[i].isCurrent);
            }
        }

    }
//------------------------------
// SAVE FUNCTIONS
//------------------------------
    public void savePlayerSettings(bool bSavePlayerData)
    {
        // The five settings are written on every call; PlayerPrefs.Save is only called on the
        // player-data path, so with bSavePlayerData false the settings are flushed only when Unity
        // saves PlayerPrefs itself.
        Debug.Log("Called Save Player Settings with bSavePlayerData: " + bSavePlayerData);

//  BOOLS setting section

        PlayerPrefs.SetInt("musicEnabled", Convert.ToInt32(musicEnabled));

        PlayerPrefs.SetInt("soundsEnabled", Convert.ToInt32(soundsEnabled));

        // Enums are saved as their int values and cast back in loadPlayerSettings, so reordering
        // enum members changes what saved values mean.
        PlayerPrefs.SetInt("joystickSide", Convert.ToInt32(joystickSide));

        PlayerPrefs.SetInt("language", Convert.ToInt32(language));

        PlayerPrefs.SetInt("connectionMode", Convert.ToInt32(connectionMode));

// Save player data
        if (bSavePlayerData)
        {
            savePlayerDataByLastPlayerID();
        }
    }
    public void savePlayerDataByLastPlayerID()
    {
        // Saves thePlayer under the current lastPlayerID and writes PlayerPrefs to disk.
        Debug.Log("Called savePlayerDataByLastPlayerID with lastPlayerID: "+lastPlayerID);
        // With an empty ID nothing is written and PlayerPrefs.Save is not called.
        if (lastPlayerID != string.Empty)
        {
            // Two entries are written: the pointer key read by InitializeForOffline and the data
            // entry read by loadPlayerDataByLastPlayerID.
            PlayerPrefs.SetString("lastPlayerID", lastPlayerID);
            PlayerPrefs.SetString(lastPlayerID, PlayerDataSerializeToBase64String(thePlayer));
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Serializes the player object with BinaryFormatter into memory and returns the bytes as
    /// Base64 text so they fit in a PlayerPrefs string.
    /// </summary>
    public static string PlayerDataSerializeToBase64String(ThePlayer playerData)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            new BinaryFormatter().Serialize(ms, playerData);
            ms.Seek(0, SeekOrigin.Begin);
            return Convert.ToBase64String(ms.ToArray());
        }
    }
    /// <summary>
    /// Reverse of PlayerDataSerializeToBase64String; the stored bytes must deserialize to a
    /// ThePlayer or the cast throws.
    /// </summary>
    public static ThePlayer PlayerDataDeserializeFromBase64String(string str)
    {
        using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(str)))
        {
            ms.Seek(0, SeekOrigin.Begin);
            return (ThePlayer) new BinaryFormatter().Deserialize(ms);
        }
    }

// SCORES ---------------
    public void reportHighScoreForLevel(Int64 high_score, int levelID)
    {
        // levelID indexes thePlayer.levels directly, so an out-of-range ID throws
        // IndexOutOfRangeException before anything is reported.
        GooglePlayIntegration.Instance().ReportScore(high_score, thePlayer.levels[levelID].androidLeaderboardID);
    }

// Achievements ------------------
    public void reportLevelCompleteAchievement(int levelID)
    {
        // A progress of 100 reports the level's completion achievement as fully done.
        GooglePlayIntegration.Instance().getAchievementDescriptionAndReport(thePlayer.levels[levelID].androidCompletedAchievementID, 100f);
    }
    /// <summary>
    /// Scans the whole table and returns true if any entry with this name is marked completed;
    /// false when the name is absent.
    /// </summary>
    private bool isAchievementCompletedByName(string _name)
    {
        bool result = false;
        foreach(var item in achievements)
        {
            if (item.name == _name && item.isCompleted)
            {
                result = true;
            }
        }
        return result;
    }
    /// <summary>
    /// Returns the Google Play ID of the last entry with this name, or an empty string when no
    /// entry matches.
    /// </summary>
    private string getAchievementIDByName(string _name)
    {
        string result = string.Empty;
        foreach(var item in achievements)
        {
            if (item.name == _name)
            {
                result = item.androidAchievementID;
            }
        }
        return result;
    }
    /// <summary>
    /// Skips the report when the local table already marks the achievement completed; otherwise it
    /// looks up the ID by name and reports it.
    /// </summary>
    private void getAchievementDescriptionAndReport(string _name, double _progress)
    {
        if (!isAchievementCompletedByName(_name))
        {
            GooglePlayIntegration.Instance().getAchievementDescriptionAndReport(getAchievementIDByName(_name), _progress);
        }
    }
    /// <summary>
    /// Reports each color achievement only when its counter equals exactly 25, so a counter at 26
    /// or more does not trigger a report here.
    /// </summary>
    public void checkAchievements()
    {
        // if local, don't give achievements //
        if (isUserLocal)
            return;

        if (thePlayer.become_blue == 25)
        {
            getAchievementDescriptionAndReport("become_blue_25_times", 100f);
        }
        if (thePlayer.become_green == 25)
        {
            getAchievementDescriptionAndReport("become_green_25_times", 100f);
        }
        if (thePlayer.become_orange == 25)
        {
            getAchievementDescriptionAndReport("become_orange_25_times", 100f);
        }
        if (thePlayer.become_purple == 25)
        {
            getAchievementDescriptionAndReport("become_purple_25_times", 100f);
        }
        if (thePlayer.become_red == 25)
        {
            getAchievementDescriptionAndReport("become_red_25_times", 100f);
        }
        if (thePlayer.become_yellow == 25)
        {
            getAchievementDescriptionAndReport("become_yellow_25_times", 100f);
        }

    }
    public void resetAllAchievements()
    {
        // Clearing is done entirely by GooglePlayIntegration; the local achievements table is not
        // changed here.
        GooglePlayIntegration.Instance().ResetAllAchievements();
    }
    
// Changing Levels ------------
    public void changeLevel(int _levelID){
        // Only records the target level and marks the game Ended; nothing in this method loads the
        // level.
        _nextLevelID = _levelID;
        _gameState = GameState.Ended;
    }

// Game Manager Utilities ----------------
    public void GameOver()
    {
        Debug.Log("GameOver from GameManager called!!");
        // Lives never drop below zero, and a player with unlimited lives keeps the count
        // unchanged; the state becomes GameOver in every case.
        if (thePlayer.lives > 0 && !thePlayer.hasUnlimitedLives)
        {
            thePlayer.lives--;
        }
       _gameState = GameState.GameOver;
    }

    /// <summary>
    /// Counts watched ads and, once the count reaches AdsToSeeToGetLife, resets it and grants 3
    /// lives; with the default of 1, every ad grants 3 lives. Player data is saved only when the
    /// reward is given.
    /// </summary>
    public void WatchedAD()
    {
        thePlayer.watchedAds++;
        if (thePlayer.watchedAds >= AdsToSeeToGetLife)
        {
            thePlayer.watchedAds = 0;
            thePlayer.lives += 3;
            savePlayerDataByLastPlayerID();
        }

    }
// Singleton Instance() ------------
    public static GameManager Instance()
    {
        // Touching Nested.instance triggers its one-time creation on first use; later calls return
        // the same object.
        return Nested.instance;
    }
}
