using UnityEngine;
using UnityEngine.SocialPlatforms;
#if (UNITY_STANDALONE || UNITY_IOS || UNITY_TVOS || UNITY_EDITOR)
using UnityEngine.SocialPlatforms.GameCenter;
#endif
using System.Collections.Generic;

public class GameCenterIntegration : ScriptableObject {

	private bool debugToConsole = true;

	private class Nested
	{
		internal static readonly GameCenterIntegration instance;

		static Nested()
		{
			instance = (GameCenterIntegration)CreateInstance("GameCenterIntegration");
		}
	}
	
	public static GameCenterIntegration Instance()
	{
		return Nested.instance;
	}

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public bool isAlreadyInitialized = false;
	
	public void Init()
	{
		if (!isAlreadyInitialized)
		{
			AuthenticateUser();
		}
	}

	public void AuthenticateUser()
	{
		GameManager.Instance().LoadingFrom(true);
		// authenticate user:
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	
	public IAchievement[] achievementsFromGameCenter;
	public IAchievementDescription[] achievementDescriptionsFromGameCenter;
	public List<IScore[]> scoresForAllLevels = new List<IScore[]>();
	private int pendingScores = 0;

	
	// This function gets called when Authenticate completes
	// Note that if the operation is successful, Social.localUser will contain data from the server. 
	void ProcessAuthentication (bool success) {
		if (success) {
			Debug.Log ("Authenticated, loading player settings");
			// Depending on the platform, the user may be authenticated but the local user's avatar may not be set until
			// this function is called. We should always do things like get the local user's avatar here, if needed
			
			if (debugToConsole)
			{
				Debug.Log("Social.localUser.id = " + Social.localUser.id);
			}
			
			if (PlayerPrefs.HasKey(Social.localUser.id))
			{
				GameManager.Instance().lastPlayerID = Social.localUser.id;
				GameManager.Instance().isFirstTimeUser = false;
			}
			else
			{
				GameManager.Instance().isFirstTimeUser = true;
			}
			GameManager.Instance().isUserLocal = false;
		}
		else
		{
			Debug.Log ("Failed to authenticate, loading player settings");

			if (PlayerPrefs.HasKey("lastPlayerID"))
			{
				GameManager.Instance().lastPlayerID = PlayerPrefs.GetString("lastPlayerID");
				GameManager.Instance().isFirstTimeUser = false;
			}
			else
			{
				GameManager.Instance().isFirstTimeUser = true;
			}
			GameManager.Instance().LoadingFrom(false);
			GameManager.Instance().isUserLocal = true;
		}

		if (debugToConsole)
		{
			 MyDebug.Instance ().Log ("isFirstTimeUser = " + GameManager.Instance().isFirstTimeUser.ToString());
			 MyDebug.Instance ().Log ("isUserLocal = " + GameManager.Instance().isUserLocal.ToString());
			 MyDebug.Instance ().Log ("Social.localUser.id = " + Social.localUser.id);
			 MyDebug.Instance ().Log ("PlayerPrefs.HasKey(Social.localUser.id) = " + 
			                	PlayerPrefs.HasKey(Social.localUser.id).ToString());
			 MyDebug.Instance ().Log ("PlayerPrefs.HasKey(\"lastPlayerID\") = " + 
			                PlayerPrefs.HasKey("lastPlayerID").ToString());
			 MyDebug.Instance ().Log("PlayerPrefs.GetString(\"lastPlayerID\") = " + 
			                PlayerPrefs.GetString("lastPlayerID"));
		}
		
		loadPlayerSettings();
	}
	
	public void loadPlayerSettings()
	{
		GameManager.Instance().isLoadingScoresFromGameCenter = false;

		if (debugToConsole)
		{
			Debug.Log("lastPlayerID = " + GameManager.Instance().lastPlayerID);
		}

		if (GameManager.Instance().lastPlayerID != string.Empty)
		{
			GameManager.Instance().loadPlayerDataByLastPlayerID();

			if (!GameManager.Instance().isUserLocal)
			{
				foreach(var item in GameManager.Instance().thePlayer.levels)
				{
					GameManager.Instance().isLoadingScoresFromGameCenter = true;
					if (item.iosLeaderboardID != string.Empty)
					{
						pendingScores++;
						Social.LoadScores(item.iosLeaderboardID, ProcessLoadedScores);
					}
				}
			
				GameManager.Instance().isLoadingAchievementsFromGameCenter = true;
				Social.LoadAchievements(ProcessLoadedAchievements);
			}
			
		}
		else
		{
			GameManager.Instance().thePlayer = new ThePlayer();

			if (!GameManager.Instance().isUserLocal)
			{
				GameManager.Instance().lastPlayerID = Social.localUser.id;

				foreach(var item in GameManager.Instance().thePlayer.levels)
				{
					GameManager.Instance().isLoadingScoresFromGameCenter = true;
					if (item.iosLeaderboardID != string.Empty)
					{
						pendingScores++;
						Social.LoadScores(item.iosLeaderboardID, ProcessLoadedScores);
					}
				}
				
				GameManager.Instance().isLoadingAchievementsFromGameCenter = true;
				Social.LoadAchievements(ProcessLoadedAchievements);
			}
			
		}

	}

	void ProcessLoadedScores (IScore[] scores) {
		if (scores.Length == 0) {
			Debug.Log ("Error: no scores found");
		}
		else {
			Debug.Log ("Got " + scores.Length + " scores");
			scoresForAllLevels.Add(scores);
			processScoresForAllLevels();
		}

		GameManager.Instance().isLoadingScoresFromGameCenter = --pendingScores > 0;
	}

	void processScoresForAllLevels()
	{
		foreach(var scores in scoresForAllLevels)
		{
			foreach(var score in scores)
			{
				if (score.userID == Social.localUser.id)
				{
					foreach(var level in GameManager.Instance().thePlayer.levels)
					{
						if (level.iosLeaderboardID == score.leaderboardID)
						{
							level.high_score = score.value;
						}
					}
				}
			}
		}
	}
	
	void ProcessLoadedAchievements (IAchievement[] achievements) {

		processScoresForAllLevels();

		if (achievements.Length == 0) {
			Debug.Log ("Error: no achievements found");
		}
		else 
		{
			Debug.Log ("Got " + achievements.Length + " achievements");
			achievementsFromGameCenter = achievements;

			foreach (var item in achievements)
			{
				foreach (var level in GameManager.Instance().thePlayer.levels)
				{
					if (item.id == level.iosCompletedAchievementID && item.completed)  
					{
						level.isCompleted = true;
						level.isCurrent = false;
					}
				}

				foreach (var achieve in GameManager.Instance().achievements)
				{
					if (item.id == achieve.iosAchievementID && item.completed)  
					{
						achieve.isCompleted = true;
					}
				}

			}

		}

		processCompletedLevels();

		GameManager.Instance().isLoadingAchievementsFromGameCenter = false;
		GameManager.Instance().isLoadingAchievementDescriptionsFromGameCenter = true;
		Social.LoadAchievementDescriptions(ProcessLoadedAchievementDescriptions);
	}


	private void processCompletedLevels()
	{
		for (int i = 0; i < GameManager.Instance().thePlayer.levels.Length; i++)
		{
			if (GameManager.Instance().thePlayer.levels[i].isCompleted)
			{
				GameManager.Instance().thePlayer.levels[i].isCurrent = false;
			}
			
			if (i > 0)
			{
				if (!GameManager.Instance().thePlayer.levels[i].isCompleted && 
				    GameManager.Instance().thePlayer.levels[i-1].isCompleted) 
				{
					GameManager.Instance().thePlayer.levels[i].isCurrent = true;
				}
			}
		}
	}
	
	
	
	void ProcessLoadedAchievementDescriptions (IAchievementDescription[] achievementDescriptions) {
		if (achievementDescriptions.Length == 0) {
			Debug.Log ("Error: no achievements descriptions found");
		}
		else  {
			Debug.Log ("Got " + achievementDescriptions.Length + " achievements descriptions");
			achievementDescriptionsFromGameCenter = achievementDescriptions;
		}

		GameManager.Instance().isLoadingAchievementDescriptionsFromGameCenter = false;

		GameManager.Instance().LoadingFrom(false);

		isAlreadyInitialized = true;
	}

	public void ReportScore (long score, string leaderboardID) {

		if (GameManager.Instance().isUserLocal)
			return;

		Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
		Social.ReportScore(score, leaderboardID, success => {
			Debug.Log(success ? "Reported score successfully" : "Failed to report score");
		});
	}
	
	public void ReportAchievement(string achievementID, double progress) 
	{

		if (GameManager.Instance().isUserLocal)
			return;
		
#if (UNITY_STANDALONE || UNITY_IOS || UNITY_TVOS || UNITY_EDITOR)
		GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
#endif
		
		Social.ReportProgress (achievementID, progress, (bool result) => {
			if (result) 
			{
				Debug.Log ("Successfully reported achievement: " + achievementID + " with progress: " + progress);

				//now get game center's achievements again in order to get the updated one, after the current achievement earned
				Social.LoadAchievements (RefreshProcessLoadedAchievements);
			}
			else
			{
				Debug.Log ("Failed report achievement: " + achievementID + " with progress: " + progress);
			}
		});
	}
	
	void RefreshProcessLoadedAchievements (IAchievement[] achievements) {
		if (achievements.Length == 0) {
			Debug.Log ("Error: no achievements found");
		}
		else 
		{
			Debug.Log ("Got " + achievements.Length + " achievements");
			achievementsFromGameCenter = achievements;
		}
	}

	public EarnedAchievementDescription earnedAchievementDescription = new EarnedAchievementDescription();

	public void getAchievementDescriptionAndReport(string achievementID, double progress)
	{
		if (!achievementAlreadyEarned(achievementID))
		{
			foreach (var item in achievementDescriptionsFromGameCenter ?? new IAchievementDescription[0])
			{
				if (item.id == achievementID)
				{
					earnedAchievementDescription.image = item.image; 
					earnedAchievementDescription.title = item.title;
					earnedAchievementDescription.points = item.points;

					GameManager.Instance().doesUserEarnedAnAchievement = true;
				}
			}

			ReportAchievement(achievementID, progress);
		}
	}

	private bool achievementAlreadyEarned(string id)
	{
		bool already = false;
		if (achievementsFromGameCenter != null)
		{
			foreach (var item in achievementsFromGameCenter)
			{
				if (item.id == id && item.completed)
				{
					already = true;
				}
			}
		}
		return already;
	}
	
	public void showAchievements()
	{
		Social.ShowAchievementsUI();
	}
	
	public void showLeaderboards()
	{
		Social.ShowLeaderboardUI();
	}
	
	public void ResetAllAchievements() {
#if (UNITY_STANDALONE || UNITY_IOS || UNITY_TVOS || UNITY_EDITOR)
		GameCenterPlatform.ResetAllAchievements (resetResult => {
			Debug.Log (resetResult ? "Reset done." : "Reset failed.");
		});
#endif
	}
	
	public List<string> messages = new List<string>();
	
}
