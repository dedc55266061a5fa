/*
 * Covers signing in to the social service and the traffic with it. The service's records live in
 * the file named by SOCIAL_FILE, one per line as tab-separated player, kind, id and value.
 * Local.Read returns them as arrays, and Stored picks the first record matching a kind and id,
 * with the value at index 3. Engine.answers holds pending service answers, which
 * AnswerAchievementsFirst reorders before the game receives them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class OnlineTests : GameTest
{
	private string GoOnline()
	{
		Start();
		return Do("click connectionModePanel/Panel/onlineButton", "click onlineModePanel/Panel/OKButton");
	}

	/// <summary>After sign-in, the service answers the achievements before the scores.</summary>
	private void AnswerAchievementsFirst()
	{
		// The loop stops once two answers are queued, bounded by AnswerDelayFrames frames, so
		// Reverse swaps both pending answers.
		for (int i = 0; i < Engine.AnswerDelayFrames && Engine.answers.Count < 2; i++)
			host.Frame();
		Engine.answers.Reverse();
	}

	private static string[] Stored(string kind, string id)
	{
		// FirstOrDefault gives null when nothing matches, which tests check with Assert.Null.
		return Local.Read().FirstOrDefault(r => r[1] == kind && r[2] == id);
	}

	[Fact]
	public void OnlineShowsTheSynchronisingPanelUntilThePlayerIsSignedIn()
	{
		string screen = GoOnline();
		Assert.Contains("loadingFromPanel/Panel/titleText: Synchronizing with Google Play", screen);
		Assert.Contains("loadingFromPanel/Panel/statusText: Please Wait. Loading...", screen);
		// The status moves from loading to loading achievements within 0.2 s. A second later the
		// panel is gone and the player is signed in as player1.
		Assert.Contains("loadingFromPanel/Panel/statusText: Please Wait. Loading Achievements...", Do("wait 0.2"));
		Assert.DoesNotContain("loadingFromPanel", Do("wait 1"));
		Assert.False(Game.isUserLocal);
		Assert.Equal("player1", Game.lastPlayerID);
	}

	[Fact]
	public void CompletingALevelOnlineReportsItsHighScoreAndItsAchievement()
	{
		GoOnline();
		Do("wait 1", "click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton", "click levelsMenuPanel/LevelButton(Clone)#1");
		Do("walk Exit", "wait 5");
		// Finishing level 01 stores its high score under leaderboard 01 and marks achievement 01
		// at 100.
		Assert.Equal(Game.thePlayer.levels[1].high_score.ToString(), Stored("score", "ANDROID_LEADERBOARD_ID_01")[3]);
		Assert.Equal("100", Stored("achievement", "ANDROID_ACHIEVEMENT_ID_01")[3]);
	}

	[Fact]
	public void TurningOneColour25TimesReportsThatColoursAchievement()
	{
		GoOnline();
		Do("wait 1", "click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton", "click levelsMenuPanel/LevelButton(Clone)#1");
		// Twenty-four colour changes report nothing; the twenty-fifth stores the achievement at
		// 100.
		for (int i = 0; i < 24; i++)
			Do("walk ChangerA");
		Assert.Null(Stored("achievement", "CgkIw96Ki-YfEAIQUw"));
		Do("walk ChangerA");
		Assert.Equal("100", Stored("achievement", "CgkIw96Ki-YfEAIQUw")[3]);
	}

	[Fact]
	public void ProgressComesBackFromTheServiceIntoTheLevels()
	{
		// Locally, level 1 has a high score of 500, while the service holds 250 for player1 and
		// 900 for player2. The level info then shows 250, so player1's service record replaces the
		// local score and player2's record is ignored. Achievements 01 and 02 at 100 make levels 1
		// and 2 completed (yellow) and level 3 current (green). Achievement 04 at only 50 leaves
		// level 4 red.
		var player = new ThePlayer();
		player.levels[1].high_score = 500;
		PlayerPrefs.SetString("player1", GameManager.PlayerDataSerializeToBase64String(player));
		File.WriteAllLines(Environment.GetEnvironmentVariable("SOCIAL_FILE"), new[]
		{
			"player1\tscore\tANDROID_LEADERBOARD_ID_01\t250",
			"player2\tscore\tANDROID_LEADERBOARD_ID_01\t900",
			"player1\tachievement\tANDROID_ACHIEVEMENT_ID_01\t100",
			"player1\tachievement\tANDROID_ACHIEVEMENT_ID_02\t100",
			"player1\tachievement\tANDROID_ACHIEVEMENT_ID_04\t50"
		});
		PlayerPrefs.SetString("lastPlayerID", "player1");
		GoOnline();
		string screen = Do("wait 1", "click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton");
		Assert.Contains("levelsMenuPanel/LevelButton(Clone)#1/Text: 01 (yellow)", screen);
		Assert.Contains("levelsMenuPanel/LevelButton(Clone)#2/Text: 02 (yellow)", screen);
		Assert.Contains("levelsMenuPanel/LevelButton(Clone)#3/Text: 03 (green)", screen);
		Assert.Contains("levelsMenuPanel/LevelButton(Clone)#4/Text: 04 (red)", screen);
		Assert.Contains("levelInfoPanel/Panel/statusText: High Score: 250", Do("click levelsMenuPanel/LevelButton(Clone)#1"));
	}

	[Fact]
	public void ScoresThatComeAfterTheAchievementsStillReachTheLevels()
	{
		// Only a score record exists, and its answer arrives after the achievements, yet level 1
		// still gets 250.
		File.WriteAllLines(Environment.GetEnvironmentVariable("SOCIAL_FILE"), new[] { "player1\tscore\tANDROID_LEADERBOARD_ID_01\t250" });
		GoOnline();
		AnswerAchievementsFirst();
		Do("wait 1");
		Assert.Equal(250, Game.thePlayer.levels[1].high_score);
	}

	[Fact]
	public void LeaderboardsAndAchievementsShowThePlayersLists()
	{
		File.WriteAllLines(Environment.GetEnvironmentVariable("SOCIAL_FILE"), new[]
		{
			"player1\tscore\tANDROID_LEADERBOARD_ID_03\t77",
			"player1\tachievement\tCgkIw96Ki-YfEAIQVg\t100"
		});
		GoOnline();
		Do("wait 1");
		Assert.Contains("Leaderboards of player1:" + Environment.NewLine + "  ANDROID_LEADERBOARD_ID_03: 77", Printed(() => Do("click mainMenuPanel/LeaderboardsButton")));
		Assert.Contains("  Become Red 25 Times: 100%", Printed(() => Do("click mainMenuPanel/AchievementsButton")));
	}

	[Fact]
	public void AFailedSignInLeavesALocalPlayerAndClosesThePanel()
	{
		// An empty SOCIAL_PLAYER makes sign-in fail: the panel closes within 0.5 s and the user
		// stays local.
		Environment.SetEnvironmentVariable("SOCIAL_PLAYER", string.Empty);
		GoOnline();
		Assert.DoesNotContain("loadingFromPanel", Do("wait 0.5"));
		Assert.True(Game.isUserLocal);
	}

	[Fact]
	public void ALocalPlayerReportsNothing()
	{
		// With a local user, every report path, direct or through either integration, leaves the
		// record file empty.
		Game.isUserLocal = true;
		Local.user.Authenticate(success => { });
		Do("wait 0.5");
		Game.reportHighScoreForLevel(100, 1);
		GooglePlayIntegration.Instance().ReportAchievement("ANDROID_ACHIEVEMENT_ID_01", 100);
		GameCenterIntegration.Instance().ReportScore(100, "very_easy_level_01");
		GooglePlayIntegration.Instance().getAchievementDescriptionAndReport("ANDROID_ACHIEVEMENT_ID_01", 100);
		GameCenterIntegration.Instance().getAchievementDescriptionAndReport("very_easy_level_01_complete", 100);
		Assert.Empty(Local.Read());
	}

	[Fact]
	public void GameCenterSignsInLoadsTheLevelsAndReportsOnTheSameService()
	{
		File.WriteAllLines(Environment.GetEnvironmentVariable("SOCIAL_FILE"), new[]
		{
			"player1\tscore\tvery_easy_level_02\t40",
			"player1\tachievement\tvery_easy_level_01_complete\t100"
		});
		// Init sets isLoadingFromGameCenter until the answers arrive. The score 40 for level 02
		// and level 01's completion then make level 2 current.
		GameCenterIntegration center = GameCenterIntegration.Instance();
		center.Init();
		Assert.True(Game.isLoadingFromGameCenter);
		AnswerAchievementsFirst();
		Do("wait 1");
		Assert.False(Game.isLoadingFromGameCenter);
		Assert.False(Game.isUserLocal);
		Assert.Equal(40, Game.thePlayer.levels[2].high_score);
		Assert.True(Game.thePlayer.levels[1].isCompleted);
		Assert.True(Game.thePlayer.levels[2].isCurrent);

		center.ReportScore(60, "very_easy_level_02");
		string printed = Printed(() => center.getAchievementDescriptionAndReport("very_easy_level_02_complete", 100));
		Assert.Equal("Very Easy Level 02 Complete", center.earnedAchievementDescription.title);
		Assert.Contains("Achievement unlocked: Very Easy Level 02 Complete", printed);
		Assert.Equal("60", Stored("score", "very_easy_level_02")[3]);
		Assert.Equal("100", Stored("achievement", "very_easy_level_02_complete")[3]);

		// Resetting achievements removes their records but keeps the scores.
		center.ResetAllAchievements();
		Assert.Null(Stored("achievement", "very_easy_level_02_complete"));
		Assert.NotNull(Stored("score", "very_easy_level_02"));
	}
}
