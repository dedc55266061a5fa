/*
 * Connects the game to Google Play Games through a single shared ScriptableObject that handles
 * sign-in, leaderboard scores and achievements. Init activates the platform and starts sign-in;
 * the sign-in callback marks the user as online or local, picks a stored player ID and calls
 * loadPlayerSettings. For online users, loadPlayerSettings requests scores for each level's
 * leaderboard and then the achievement list. The achievement callback marks completed levels and
 * achievements, works out the current level, then requests descriptions, whose callback clears the
 * loading state and sets isAlreadyInitialized. GameManager's loading flags follow each stage, and
 * the report methods do nothing for local users.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class GooglePlayIntegration : ScriptableObject
{

/// <summary>
/// Every caller gets the same object, which the nested class's static field creates once through
/// ScriptableObject.CreateInstance.
/// </summary>
public static GooglePlayIntegration Instance() {
        return Nested.instance;
    }

    class Nested
    {
        static internal readonly GooglePlayIntegration instance = 
			(GooglePlayIntegration)ScriptableObject.CreateInstance("GooglePlayIntegration");
    }

	/// <summary>
	/// Set only at the end of the description callback, so once the whole load chain has finished,
	/// Init stops starting sign-in.
	/// </summary>
	public bool				isAlreadyInitialized;
	/// <summary>
	/// Each achievement load replaces the whole array; achievementAlreadyEarned reads it and treats
	/// null as nothing earned.
	/// </summary>
	public IAchievement[]	achievementsFromGooglePlay;

		//  IAchievementDescription descriptions
	public IAchievementDescription[]								achievementDescriptionsFromGooglePlay;

    private bool 													debugToConsole = true;
	private static Action<bool> 									ou;

	public EarnedAchievementDescriptionFromGooglePlay 				earnedAchievementDescription = new EarnedAchievementDescriptionFromGooglePlay();

    /// <summary>
    /// Each non-empty score batch is added here and never removed, so every later pass applies all
    /// earlier batches again.
    /// </summary>
    public System.Collections.Generic.List<IScore[]> 				scoresForAllLevels = new System.Collections.Generic.List<IScore[]>();
	/// <summary>
	/// Number of LoadScores requests still waiting for a callback; it goes up before each request
	/// and down in ProcessLoadedScores.
	/// </summary>
	private int 													pendingScores;

    public System.Collections.Generic.List<string> 					messages 	= new System.Collections.Generic.List<string>();

	void Awake ()
	{
		DontDestroyOnLoad(this);
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}

	// For GooglePlay Games, call "Init" when your game sets up.
	// Perform Social.localUser.Authenticate manually, for example, in a button event. 
	public void Init () 
	{
		// Enable debug log (for GooglePlayGames)
		PlayGamesPlatform.DebugLogEnabled = true;

		// Initialize and activate the platform
		PlayGamesPlatform.Activate();

		// The platform is activated on every call, but sign-in runs only until the load chain has
		// completed once.
		if(!isAlreadyInitialized){
	    	AuthenticateUser();		
		}		
	}	


	/// <summary>
	/// Turns on the loading state before the asynchronous sign-in; it is turned off by the failure
	/// branch of ProcessAuthentication or, for online users, by
	/// ProcessLoadedAchievementDescriptions.
	/// </summary>
	public void AuthenticateUser()
	{
		GameManager.Instance().LoadingFrom(true);

		// authenticate user:
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	
	/// <summary>
	/// On success a PlayerPrefs key equal to the Google Play user ID marks a returning player; on
	/// failure the stored "lastPlayerID" string is used and the user counts as local. Either way
	/// loadPlayerSettings runs at the end.
	/// </summary>
	void ProcessAuthentication(bool success) {
		if (success) {
			MyDebug.Instance().Log ("Google Play Services: Authenticated Success.");

			// first find the PlayerPrefs by id
			if (PlayerPrefs.HasKey (Social.localUser.id)) {
				GameManager.Instance().lastPlayerID = Social.localUser.id;
				GameManager.Instance().isFirstTimeUser = false;
			}
			else{
				// lastPlayerID is left unchanged here, so loadPlayerSettings decides between
				// loading saved data and creating a new player.
				GameManager.Instance().isFirstTimeUser = true;
			}

			// Loading stays on here, because for an online user loadPlayerSettings always starts
			// the achievement chain, whose last callback turns it off.
			GameManager.Instance().isUserLocal = false;
		} else {
			MyDebug.Instance().Log ("Google Play Services: Authenticated Failed.");

			// first find the PlayerPrefs by id
			if (PlayerPrefs.HasKey ("lastPlayerID")) {
				GameManager.Instance().lastPlayerID = PlayerPrefs.GetString("lastPlayerID");
				GameManager.Instance().isFirstTimeUser = false;
			}
			else{
				GameManager.Instance().isFirstTimeUser = true;
			}

			GameManager.Instance().LoadingFrom (false);

			GameManager.Instance().isUserLocal = true;
		}

		if(debugToConsole){
	    	MyDebug.Instance().Log ("isFirstTimeUser = " + GameManager.Instance().isFirstTimeUser.ToString() );
	    	MyDebug.Instance().Log ("isUserLocal = " + GameManager.Instance().isUserLocal.ToString() );

	    	MyDebug.Instance().Log ("Social.localUser.id = " + Social.localUser.id );
	    	MyDebug.Instance().Log ("PlayerPrefs.HasKey(Social.localUser.id) = " + PlayerPrefs.HasKey (Social.localUser.id).ToString() );

	    	MyDebug.Instance().Log ("PlayerPrefs.HasKey(\"lastPlayerID\") = " + PlayerPrefs.HasKey (   "lastPlayerID").ToString() );
	    	MyDebug.Instance().Log ("PlayerPrefs.GetString(\"lastPlayerID\") = " + PlayerPrefs.GetString(   "lastPlayerID") );
		}

        loadPlayerSettings();

	}

	public void loadPlayerSettings(){

		// Cleared first so that a local user, who gets no score requests, ends with no score load
		// flagged.
		GameManager.Instance().isLoadingScoresFromGameCenter 	= false;

		if(debugToConsole){
	    	MyDebug.Instance().Log ("lastPlayerID = " + GameManager.Instance().lastPlayerID );
		}

		// A non-empty ID loads saved data; otherwise a new ThePlayer is created and an online user
		// takes the Google Play ID as lastPlayerID.
		if(GameManager.Instance().lastPlayerID != string.Empty){		// true, if there is a valid lastPlayerID
			GameManager.Instance().loadPlayerDataByLastPlayerID();
			if(!GameManager.Instance().isUserLocal){					// second check if user is not local then get points for all levels
				foreach (Level level in GameManager.Instance().thePlayer.levels)
				{
					// The flag turns false when the last score callback returns.
					GameManager.Instance().isLoadingScoresFromGameCenter = true;
					if(level.androidLeaderboardID != string.Empty){
						// Counted before the request so the callback's decrement always pairs with
						// it; three levels with IDs give 3 pending.
						pendingScores++;
						Social.LoadScores (level.androidLeaderboardID, ProcessLoadedScores);
					}
				}

				GameManager.Instance().isLoadingAchievementsFromGameCenter 	= true;
				Social.LoadAchievements (ProcessLoadedAchievements);
			}
		}
		else{
			GameManager.Instance().thePlayer = new ThePlayer();
			if(!GameManager.Instance().isUserLocal){
				GameManager.Instance().lastPlayerID = Social.localUser.id;
				foreach (Level level in GameManager.Instance().thePlayer.levels)
				{
					GameManager.Instance().isLoadingScoresFromGameCenter = true;
					if(level.androidLeaderboardID != string.Empty){
						pendingScores++;
						Social.LoadScores (level.androidLeaderboardID, ProcessLoadedScores);
					}
				}

					// Load achievements
				GameManager.Instance().isLoadingAchievementsFromGameCenter 	= true;
				Social.LoadAchievements (ProcessLoadedAchievements);
			}
		}

	}

	/// <summary>
	/// An empty array is logged and dropped. Others are queued and applied to the levels at once.
	/// </summary>
	void ProcessLoadedScores (IScore[] scores) {
		if (scores.Length == 0) {
			MyDebug.Instance().Log ("Error: no scores found");
		}else {
            MyDebug.Instance().Log ("Got " + scores.Length + " scores");

            scoresForAllLevels.Add(scores);
            processScoresForAllLevels();
		}

		// The flag stays true until the last reply; with 3 pending, replies leave 2, 1 and then 0,
		// and the flag turns false on the third. Empty batches also count down.
		GameManager.Instance().isLoadingScoresFromGameCenter 	= --pendingScores > 0;
	}

	/// <summary>
	/// Copies each score that belongs to the signed-in user into the level with the matching
	/// leaderboard ID; other users' scores are ignored, and a later match overwrites an earlier
	/// one.
	/// </summary>
	void processScoresForAllLevels(){           // add to the local score the scores from the game center
		foreach (IScore[] scores in scoresForAllLevels)
		{
		    foreach (IScore score in scores){
		    	if(score.userID == Social.localUser.id){
			    	foreach (Level level in GameManager.Instance().thePlayer.levels)
			    	{
			    		if(level.androidLeaderboardID == score.leaderboardID){
			    			level.high_score = score.value;
			    		}
			    	}
		    	}
		    }
		}
	}

	void ProcessLoadedAchievements (IAchievement[] achievements) {
		// Applies every score batch received so far once more before the achievement state is
		// merged in.
		processScoresForAllLevels();

		if (achievements.Length == 0) {
			MyDebug.Instance().Log("Error: no achievements found");
		}else {
		    MyDebug.Instance().Log("Got " + achievements.Length + " achievements");

			achievementsFromGooglePlay 	= achievements;

			foreach (IAchievement achievement in achievements) {
				foreach(Level level in GameManager.Instance().thePlayer.levels)
				{
					// A level becomes completed only when its completion achievement is reported
					// completed; nothing here sets isCompleted back to false.
					if(achievement.id == level.androidCompletedAchievementID && achievement.completed)
					{
                        level.isCompleted = true;
                        level.isCurrent = false;
					}
				}

				foreach(AchievementByPlatform ach in GameManager.Instance().achievements){
					if(achievement.id == ach.androidAchievementID && achievement.completed){
					    ach.isCompleted = true;
					}
				}
			}

		}
		// Runs even when no achievements came back, so the current flags still match the
		// completion state loaded locally.
		processCompletedLevels();
        GameManager.Instance().isLoadingAchievementsFromGameCenter 				= false;

        // Descriptions are requested only after achievements, which makes their callback the last
        // step of the load chain.
        GameManager.Instance().isLoadingAchievementDescriptionsFromGameCenter 	= true;
		Social.LoadAchievementDescriptions(ProcessLoadedAchievementDescriptions);  
	}

	/// <summary>
	/// A completed level loses its current flag, and level i becomes current when it is not
	/// completed but level i-1 is. For example, completion [true, true, false, false] makes level 2
	/// current and leaves level 3 unchanged. Level 0 is never set current here.
	/// </summary>
	void processCompletedLevels(){
		for(int i = 0 ; i < GameManager.Instance().thePlayer.levels.Length ; i++){
			if(GameManager.Instance().thePlayer.levels[i].isCompleted){
				GameManager.Instance().thePlayer.levels[i].isCurrent = false;
			}
			if(i > 0){
				if(!GameManager.Instance().thePlayer.levels[i].isCompleted && GameManager.Instance().thePlayer.levels[i-1].isCompleted){
					GameManager.Instance().thePlayer.levels[i].isCurrent = true;
				}
			}
		}
	}

	void ProcessLoadedAchievementDescriptions (IAchievementDescription[] achievementDescriptions) {
		if (achievementDescriptions.Length == 0) {
			MyDebug.Instance().Log("Error: no achievements descriptions found");
		}else {
		    MyDebug.Instance().Log("Got " + achievementDescriptions.Length + " achievements descriptions");

 			achievementDescriptionsFromGooglePlay	= achievementDescriptions;
 		}

        GameManager.Instance().isLoadingAchievementDescriptionsFromGameCenter 	= false;
		// Ends the loading state that AuthenticateUser turned on for the online path.
		GameManager.Instance().LoadingFrom (false);

		isAlreadyInitialized	= true;
	}

	public void ReportScore (long score, string leaderboardID) {
		if(GameManager.Instance().isUserLocal)
		{
			return;
		}

		MyDebug.Instance().Log("Reporting score " + score + " on leaderboard " + leaderboardID);
		// The result is only logged; no local state changes on success or failure.
		Social.ReportScore(score, leaderboardID, (bool success) => {
			MyDebug.Instance().Log(success ? "Reported score successfully" : "Failed to report score"); 
		});
	}

	public void ReportAchievement(string achievementID, double progress){

		if(GameManager.Instance().isUserLocal)
		{
			return;
		}

		// ReportProgress for the specified achievement
		Social.ReportProgress(achievementID, progress, ((bool success) => {
			// handle success or failure
			if(success){
		    	MyDebug.Instance().Log("Successfully reported achievement: " + achievementID 
		    										+ " with progress: " + progress);

		    	// reload the Achievements (and so the state of the achievements: earned or not)
				Social.LoadAchievements (RefreshProcessLoadedAchievements);

			}else{
		    	MyDebug.Instance().Log("Failed report achievement: " + achievementID 
		    										+ " with progress: " + progress);
			}
		}));
	}

	/// <summary>
	/// Only stores the array; level flags, GameManager achievements and loading flags are left
	/// alone, and an empty result keeps the previous array.
	/// </summary>
	void RefreshProcessLoadedAchievements (IAchievement[] achievements) {
		if (achievements.Length == 0) {
			Debug.Log ("Error: no achievements found");
		}else {
		    Debug.Log("Got " + achievements.Length + " achievements");

			achievementsFromGooglePlay 	= achievements;

		}
	}

	public void getAchievementDescriptionAndReport(string achievementID, double progress){

		// Achievements already completed in the cached list are neither shown nor reported again.
		if(!achievementAlreadyEarned(achievementID))
		{
			// If descriptions have not loaded yet, the empty fallback skips the popup data and
			// only the report is sent.
			foreach (IAchievementDescription achievementDescription in achievementDescriptionsFromGooglePlay ?? new IAchievementDescription[0]) {
				if(achievementDescription.id == achievementID){
					earnedAchievementDescription.image 	= achievementDescription.image;
					earnedAchievementDescription.title		= achievementDescription.title;
					earnedAchievementDescription.points 	= achievementDescription.points;

					GameManager.Instance().doesUserEarnedAnAchievement = true;
				}
			}

			ReportAchievement(achievementID, progress);
		}
	}

	/// <summary>
	/// True only when a cached achievement with this ID is completed; a null cache gives false.
	/// </summary>
	bool achievementAlreadyEarned(string id){
		bool found = false;

		if(achievementsFromGooglePlay != null){
			foreach (IAchievement achievement in achievementsFromGooglePlay) {
				if(achievement.id == id && achievement.completed){
					found = true;
					break;
				}
			}
		}

		return found;
	}

	public void showAchievements(){
		Social.ShowAchievementsUI();
	}

	public void showLeaderboards(){
		Social.ShowLeaderboardUI();
	}

	public void ResetAllAchievements () {
	}
}
