/*
 * Defines the serializable player record: the life and ad counters, plus a fixed table of Level
 * entries. GameGUINew reads levels[buildIndex] for the score multiplier and writes high scores,
 * completion and current flags back into the same entries. AchievementByPlatform pairs an
 * achievement name with its iOS and Android IDs and a completion flag.
 */
using UnityEngine;

/// <summary>
/// One level's progress and its platform IDs. Its fields start with placeholders such as -1 and
/// empty strings, and the constructor overwrites every one of them.
/// </summary>
[System.Serializable]

public class Level
{
	/// <summary>
	/// Each entry in the player's default table has an id equal to its array position and its scene
	/// build index, from 0 to 40.
	/// </summary>
	public int id = -1;
	public string name = string.Empty;
	/// <summary>
	/// Update clears this flag when the level finishes, and LoadNextLevel sets it on the next level
	/// unless that level is already completed.
	/// </summary>
	public bool isCurrent = false;
	/// <summary>
	/// Set the first time the level's time tally ends; the completion achievement is reported only
	/// at that moment.
	/// </summary>
	public bool isCompleted = false;
	/// <summary>
	/// The value -1 means no score has been recorded yet, so any tallied score, including 0,
	/// replaces it.
	/// </summary>
	public long high_score = -1;
	/// <summary>
	/// Points per leftover second in each tally frame. For example, level 32 at 2.00 with 10 s left
	/// adds 20 points in that frame.
	/// </summary>
	public float score_multiplier = 1.0f;
	/// <summary>
	/// In the default table, only hard levels 36 to 40 are locked.
	/// </summary>
	public bool isLocked =  false;
	
	/// <summary>
	/// Leaderboard and completion-achievement IDs used on iOS; the main menu entry leaves both
	/// empty.
	/// </summary>
	public string iosLeaderboardID = string.Empty;
	public string iosCompletedAchievementID = string.Empty;
	
	/// <summary>
	/// The matching IDs for Android.
	/// </summary>
	public string androidLeaderboardID = string.Empty;
	public string androidCompletedAchievementID = string.Empty;	
	
	/// <summary>
	/// Arguments follow the field order, and the score multiplier is the sixth argument.
	/// </summary>
	public Level(int _id, string _name, bool _isCurrent, bool _isCompleted, long _high_score, float _score_multipler, bool _isLocked, string _iosLeaderboardID, string _iosCompletedAchievementID, string _androidLeaderboardID, string _androidCompletedAchievementID)
	{
		this.id = _id;
		this.name = _name;
		this.isCurrent = _isCurrent;
		this.isCompleted = _isCompleted;
		this.high_score = _high_score;
		this.score_multiplier = _score_multipler;
		this.isLocked = _isLocked;
		
		this.iosLeaderboardID = _iosLeaderboardID;
		this.iosCompletedAchievementID = _iosCompletedAchievementID;
		
		this.androidLeaderboardID = _androidLeaderboardID;
		this.androidCompletedAchievementID = _androidCompletedAchievementID;
	}
}

/// <summary>
/// The achievement name, the per-platform IDs and the completion flag are all given to the
/// constructor.
/// </summary>
[System.Serializable]
public class AchievementByPlatform
{
	public string name = string.Empty;
	public string iosAchievementID = string.Empty;
	public string androidAchievementID = string.Empty;
	public bool isCompleted = false;
	
	public AchievementByPlatform(string _name, string _iosAchievementID, string _androidAchievementID, bool _isCompleted) 
	{
		this.name = _name;
		this.iosAchievementID = _iosAchievementID;
		this.androidAchievementID = _androidAchievementID;
		this.isCompleted = _isCompleted;
	}
}

/// <summary>
/// Saved player progress, where the field defaults form a new player's starting record.
/// </summary>
[System.Serializable]
public class ThePlayer
{
	/// <summary>
	/// A new player starts with 9 lives, and GameGUINew takes one each time a level scene starts.
	/// </summary>
	public int lives = 9;
	public int become_blue = 0;
	public int become_green = 0;
	public int become_orange = 0;
	public int become_purple = 0;
	public int become_red = 0;
	public int become_yellow = 0;
	/// <summary>
	/// When set, the lives label shows x999 and no life is taken; a count at or below zero is
	/// refilled to 999.
	/// </summary>
	public bool hasUnlimitedLives = false;	
	/// <summary>
	/// Subtracted from the required ad count to build the WatchAds translation key in GameGUINew.
	/// </summary>
	public int watchedAds = 0;
	
	/// <summary>
	/// Index 0 is the main menu, with a multiplier of 0 and no IDs. Indices 1 to 40 form four
	/// groups of ten, and the first level of each group starts as current. Multipliers mostly rise
	/// with difficulty: 0.25 for very easy, 0.50 for easy, 1.00 for normal and 2.00 for hard.
	/// Exceptions are very easy level 1 at 0.175 and the first easy, normal and hard levels at
	/// 0.25. Entries must stay in build-index order, because scores are read and written by
	/// position.
	/// </summary>
	public Level[] levels = new Level[]
	{
		///Main Menu
		new Level (0, "Main Menu", false, false, -1, 0.0f, false, string.Empty, string.Empty, string.Empty, string.Empty),
		
		///VERY EASY LEVELS
		new Level (1, "01", true, false, -1, 0.175f, false, "very_easy_level_01", "very_easy_level_01_complete", "ANDROID_LEADERBOARD_ID_01", "ANDROID_ACHIEVEMENT_ID_01"),		
		new Level (2, "02", false, false, -1, 0.25f, false, "very_easy_level_02", "very_easy_level_02_complete", "ANDROID_LEADERBOARD_ID_02", "ANDROID_ACHIEVEMENT_ID_02"),		
		new Level (3, "03", false, false, -1, 0.25f, false, "very_easy_level_03", "very_easy_level_03_complete", "ANDROID_LEADERBOARD_ID_03", "ANDROID_ACHIEVEMENT_ID_03"),
		new Level (4, "04", false, false, -1, 0.25f, false, "very_easy_level_04", "very_easy_level_04_complete", "ANDROID_LEADERBOARD_ID_04", "ANDROID_ACHIEVEMENT_ID_04"),
		new Level (5, "05", false, false, -1, 0.25f, false, "very_easy_level_05", "very_easy_level_05_complete", "ANDROID_LEADERBOARD_ID_05", "ANDROID_ACHIEVEMENT_ID_05"),
		new Level (6, "06", false, false, -1, 0.25f, false, "very_easy_level_06", "very_easy_level_06_complete", "ANDROID_LEADERBOARD_ID_06", "ANDROID_ACHIEVEMENT_ID_06"),
		new Level (7, "07", false, false, -1, 0.25f, false, "very_easy_level_07", "very_easy_level_07_complete", "ANDROID_LEADERBOARD_ID_07", "ANDROID_ACHIEVEMENT_ID_07"),
		new Level (8, "08", false, false, -1, 0.25f, false, "very_easy_level_08", "very_easy_level_08_complete", "ANDROID_LEADERBOARD_ID_08", "ANDROID_ACHIEVEMENT_ID_08"),
		new Level (9, "09", false, false, -1, 0.25f, false, "very_easy_level_09", "very_easy_level_09_complete", "ANDROID_LEADERBOARD_ID_09", "ANDROID_ACHIEVEMENT_ID_09"),
		new Level (10, "10", false, false, -1, 0.25f, false, "very_easy_level_10", "very_easy_level_10_complete", "ANDROID_LEADERBOARD_ID_10", "ANDROID_ACHIEVEMENT_ID_10"),			
		
		///EASY LEVELS
		new Level (11, "01", true, false, -1, 0.25f, false, "easy_level_01", "easy_level_01_complete", "ANDROID_LEADERBOARD_ID_11", "ANDROID_ACHIEVEMENT_ID_11"),
		new Level (12, "02", false, false, -1, 0.50f, false, "easy_level_02", "easy_level_02_complete", "ANDROID_LEADERBOARD_ID_12", "ANDROID_ACHIEVEMENT_ID_12"),
		new Level (13, "03", false, false, -1, 0.50f, false, "easy_level_03", "easy_level_03_complete", "ANDROID_LEADERBOARD_ID_13", "ANDROID_ACHIEVEMENT_ID_13"),
		new Level (14, "04", false, false, -1, 0.50f, false, "easy_level_04", "easy_level_04_complete", "ANDROID_LEADERBOARD_ID_14", "ANDROID_ACHIEVEMENT_ID_14"),
		new Level (15, "05", false, false, -1, 0.50f, false, "easy_level_05", "easy_level_05_complete", "ANDROID_LEADERBOARD_ID_15", "ANDROID_ACHIEVEMENT_ID_15"),
		new Level (16, "06", false, false, -1, 0.50f, false, "easy_level_06", "easy_level_06_complete", "ANDROID_LEADERBOARD_ID_16", "ANDROID_ACHIEVEMENT_ID_16"),
		new Level (17, "07", false, false, -1, 0.50f, false, "easy_level_07", "easy_level_07_complete", "ANDROID_LEADERBOARD_ID_17", "ANDROID_ACHIEVEMENT_ID_17"),
		new Level (18, "08", false, false, -1, 0.50f, false, "easy_level_08", "easy_level_08_complete", "ANDROID_LEADERBOARD_ID_18", "ANDROID_ACHIEVEMENT_ID_18"),
		new Level (19, "09", false, false, -1, 0.50f, false, "easy_level_09", "easy_level_09_complete", "ANDROID_LEADERBOARD_ID_19", "ANDROID_ACHIEVEMENT_ID_19"),
		new Level (20, "10", false, false, -1, 0.50f, false, "easy_level_10", "easy_level_10_complete", "ANDROID_LEADERBOARD_ID_20", "ANDROID_ACHIEVEMENT_ID_20"),
		
		///NORMAL LEVELS
		new Level (21, "01", true, false, -1, 0.25f, false, "normal_level_01", "normal_level_01_complete", "ANDROID_LEADERBOARD_ID_21", "ANDROID_ACHIEVEMENT_ID_21"),
		new Level (22, "02", false, false, -1, 1.00f, false, "normal_level_02", "normal_level_02_complete", "ANDROID_LEADERBOARD_ID_22", "ANDROID_ACHIEVEMENT_ID_22"),
		new Level (23, "03", false, false, -1, 1.00f, false, "normal_level_03", "normal_level_03_complete", "ANDROID_LEADERBOARD_ID_23", "ANDROID_ACHIEVEMENT_ID_23"),
		new Level (24, "04", false, false, -1, 1.00f, false, "normal_level_04", "normal_level_04_complete", "ANDROID_LEADERBOARD_ID_24", "ANDROID_ACHIEVEMENT_ID_24"),
		new Level (25, "05", false, false, -1, 1.00f, false, "normal_level_05", "normal_level_05_complete", "ANDROID_LEADERBOARD_ID_25", "ANDROID_ACHIEVEMENT_ID_25"),
		new Level (26, "06", false, false, -1, 1.00f, false, "normal_level_06", "normal_level_06_complete", "ANDROID_LEADERBOARD_ID_26", "ANDROID_ACHIEVEMENT_ID_26"),
		new Level (27, "07", false, false, -1, 1.00f, false, "normal_level_07", "normal_level_07_complete", "ANDROID_LEADERBOARD_ID_27", "ANDROID_ACHIEVEMENT_ID_27"),
		new Level (28, "08", false, false, -1, 1.00f, false, "normal_level_08", "normal_level_08_complete", "ANDROID_LEADERBOARD_ID_28", "ANDROID_ACHIEVEMENT_ID_28"),
		new Level (29, "09", false, false, -1, 1.00f, false, "normal_level_09", "normal_level_09_complete", "ANDROID_LEADERBOARD_ID_29", "ANDROID_ACHIEVEMENT_ID_29"),
		new Level (30, "10", false, false, -1, 1.00f, false, "normal_level_10", "normal_level_10_complete", "ANDROID_LEADERBOARD_ID_30", "ANDROID_ACHIEVEMENT_ID_30"),
		
		///HARD LEVELS
		new Level (31, "01", true, false, -1, 0.25f, false, "hard_level_01", "hard_level_01_complete", "ANDROID_LEADERBOARD_ID_31", "ANDROID_ACHIEVEMENT_ID_31"),
		new Level (32, "02", false, false, -1, 2.00f, false, "hard_level_02", "hard_level_02_complete", "ANDROID_LEADERBOARD_ID_32", "ANDROID_ACHIEVEMENT_ID_32"),
		new Level (33, "03", false, false, -1, 2.00f, false, "hard_level_03", "hard_level_03_complete", "ANDROID_LEADERBOARD_ID_33", "ANDROID_ACHIEVEMENT_ID_33"),
		new Level (34, "04", false, false, -1, 2.00f, false, "hard_level_04", "hard_level_04_complete", "ANDROID_LEADERBOARD_ID_34", "ANDROID_ACHIEVEMENT_ID_34"),
		new Level (35, "05", false, false, -1, 2.00f, false, "hard_level_05", "hard_level_05_complete", "ANDROID_LEADERBOARD_ID_35", "ANDROID_ACHIEVEMENT_ID_35"),
		new Level (36, "06", false, false, -1, 2.00f, true, "hard_level_06", "hard_level_06_complete", "ANDROID_LEADERBOARD_ID_36", "ANDROID_ACHIEVEMENT_ID_36"),
		new Level (37, "07", false, false, -1, 2.00f, true, "hard_level_07", "hard_level_07_complete", "ANDROID_LEADERBOARD_ID_37", "ANDROID_ACHIEVEMENT_ID_37"),
		new Level (38, "08", false, false, -1, 2.00f, true, "hard_level_08", "hard_level_08_complete", "ANDROID_LEADERBOARD_ID_38", "ANDROID_ACHIEVEMENT_ID_38"),
		new Level (39, "09", false, false, -1, 2.00f, true, "hard_level_09", "hard_level_09_complete", "ANDROID_LEADERBOARD_ID_39", "ANDROID_ACHIEVEMENT_ID_39"),
		new Level (40, "10", false, false, -1, 2.00f, true, "hard_level_10", "hard_level_10_complete", "ANDROID_LEADERBOARD_ID_40", "ANDROID_ACHIEVEMENT_ID_40")		
	}; 
}
