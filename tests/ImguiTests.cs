/*
 * Runs the game with host.imgui set, so each screen comes back as text lines such as "label:",
 * "button:", "window:" and "texture:", and the tests assert on that text. A test either seeds a
 * saved player through OfflinePlayer, whose optional callback edits levels before the game reads
 * them, or starts with none. It then calls Start and feeds command strings ("click", "wait",
 * "walk") to Do, checking the returned screen, PlayerPrefs or fields read through Game.
 * EnterFirstLevel is the shared path into level 01 of Very Easy Mode.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ImguiTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this flag is in place before every test calls
	/// Start.
	/// </summary>
	public ImguiTests()
	{
		host.imgui = true;
	}

	private string EnterFirstLevel()
	{
		OfflinePlayer();
		Start();
		return Do("click Start Game", "click Very Easy Mode", "click 01");
	}

	[Fact]
	public void TheMenuShowsTheTitleTheDifficultiesAndTheirLevelGrids()
	{
		// Level 1 completed and level 2 current give the colours asserted below: 01 yellow for
		// completed, 02 green for current, and 03 red for a level that is neither.
		OfflinePlayer(p => { p.levels[1].isCompleted = true; p.levels[1].isCurrent = false; p.levels[2].isCurrent = true; });
		string screen = Start();
		Assert.Contains("label: [title]", screen);
		Assert.Contains("button: Start Game", screen);
		screen = Do("click Start Game", "click Very Easy Mode");
		Assert.Contains("label: Very Easy Mode / Choose Level", screen);
		Assert.Contains("button: 01 (yellow)\nbutton: 02 (green)\nbutton: 03 (red)", screen);
		screen = Do("click Back", "click Hard Mode");
		Assert.Contains("button: 05 (red)\nbutton: [lock]", screen);
		// Splitting on the lock label yields one more piece than there are matches, so Length - 1
		// counts the locked buttons: five, all after 05.
		Assert.Equal(5, screen.Split("button: [lock]").Length - 1);
		Assert.Contains("button: Options", Do("click Back", "click Back to Main Menu"));
	}

	[Fact]
	public void LevelButtonsLoadReplayOrRefuse()
	{
		OfflinePlayer(p => { p.levels[1].isCompleted = true; p.levels[1].isCurrent = false; p.levels[2].isCurrent = true; });
		Start();
		Do("click Start Game", "click Very Easy Mode");
		// Level 03 is neither completed nor current, so clicking it only plays the notAvailable
		// sound; 01, which is completed, opens the information window instead.
		Assert.Contains("sounds: notAvailable", Do("click 03"));
		Assert.Contains("window: Level Information", Do("click 01"));
		Assert.DoesNotContain("window: Level Information", Do("click No, thanks!"));
		Assert.StartsWith("scene 1", Do("click 01", "click Replay Level"));
		// Level 02 is the current level, so after the round trip through pause and the menus it
		// loads scene 2 directly, with no information window.
		Assert.StartsWith("scene 2", Do("click pause", "click Back to Main Menu", "click Start Game", "click Very Easy Mode", "click 02"));
	}

	[Fact]
	public void OptionsToggleMusicAndSoundsAndBackToMenuSavesThem()
	{
		OfflinePlayer();
		Start();
		string screen = Do("click Options", "click Music On", "click Sounds On");
		Assert.Contains("button: Music Off (red)\nbutton: Sounds Off (red)", screen);
		Do("click Back to Menu");
		// GetInt defaults to 1 here, so reading 0 shows that Back to Menu actually wrote the
		// toggled values.
		Assert.Equal(0, PlayerPrefs.GetInt("musicEnabled", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("soundsEnabled", 1));
	}

	[Fact]
	public void ANewPlayerIsWelcomedAndOkSignsIn()
	{
		// No OfflinePlayer call, so the game starts with no saved player and shows the welcome
		// window.
		string screen = Start();
		Assert.Contains("window: Welcome to", screen);
		screen = Do("click OK");
		Assert.Contains("window: Synchronizing with Google Play\n  label: Please Wait. Loading...", screen);
		Assert.Contains("label: Please Wait. Loading Achievements...", Do("wait 0.2"));
		screen = Do("wait 1");
		Assert.DoesNotContain("window:", screen);
		Assert.False(Game.isUserLocal);
	}

	[Fact]
	public void LeaderboardsAndAchievementsShowTheService()
	{
		OfflinePlayer();
		Start();
		// Environment.NewLine keeps the expected text valid on any platform; each click prints one
		// "Not signed in." line for an offline player.
		Assert.Equal("Not signed in." + Environment.NewLine + "Not signed in." + Environment.NewLine,
			Printed(() => Do("click Leaderboards", "click Achievements")));
	}

	[Fact]
	public void TheProgressBarFollowsTheTimeAndWarnsAtHalfTime()
	{
		// The bar starts 671 px wide. After 15 of the level's 30 seconds it is near 671 * 15 / 30
		// ≈ 335 px, which the 33[0-9] pattern accepts, and the half-time warning and sound appear.
		Assert.Contains("texture: progressBarFill 671px wide", EnterFirstLevel());
		string screen = Do("wait 15");
		Assert.Matches("texture: progressBarFill 33[0-9]px wide", screen);
		Assert.Contains("label: Time is Almost Up, Hurry up!", screen);
		Assert.Contains("sounds: timeIsUp", screen);
		Assert.DoesNotContain("Time is Almost Up", Do("wait 2"));
		// Restart resets the clock, so the warning is still absent at 14 s and appears by 15 s, as
		// on the first run.
		Do("click pause", "click Restart Game");
		Assert.DoesNotContain("Time is Almost Up", Do("wait 14"));
		Assert.Contains("label: Time is Almost Up, Hurry up!", Do("wait 1"));
	}

	[Fact]
	public void TheMusicButtonTurnsTheMusicOff()
	{
		Assert.Contains("button: music\n", EnterFirstLevel());
		Assert.Contains("button: music off", Do("click music"));
		Assert.False(Game.musicEnabled);
	}

	[Fact]
	public void PauseShowsTheOptionsWindow()
	{
		EnterFirstLevel();
		string screen = Do("click pause");
		Assert.Contains("window: Options\n  button: Resume Game\n  button: Restart Game\n  button: Sounds On (green)\n  button: Back to Main Menu", screen);
		Assert.Contains("button: Sounds Off (red)", Do("click Sounds On"));
		Assert.DoesNotContain("window: Options", Do("click Resume Game"));
		// Resume must leave timeScale at 1, or the level clock would stay stopped.
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("progressBarFill 671px wide", Do("wait 1", "click pause", "click Restart Game"));
		Assert.StartsWith("scene 0", Do("click pause", "click Back to Main Menu"));
	}

	[Fact]
	public void TimeUpShowsYouLostWhosePlayAgainReloadsTheLevel()
	{
		EnterFirstLevel();
		// The 30 s time-out plus the three-second delay before the window puts its appearance
		// between 32.9 s and 33.1 s.
		Assert.DoesNotContain("window: You Lost :(", Do("wait 32.9"));
		string screen = Do("wait 0.2");
		Assert.Contains("window: You Lost :(\n  button: Play Again ?\n  button: Back to Main Menu", screen);
		screen = Do("click Play Again ?");
		Assert.StartsWith("scene 1", screen);
		Assert.Contains(" alive", screen);
	}

	[Fact]
	public void TheExitCountsTheScoreAndLoadsTheNextLevelForALocalPlayer()
	{
		EnterFirstLevel();
		// Console.Error is redirected so any exception text written while the level ends can be
		// checked at the end. The finally block restores the writer even if an assertion fails, so
		// later tests do not write into this StringWriter.
		TextWriter log = Console.Error;
		var errors = new StringWriter();
		Console.SetError(errors);
		string screen;
		try
		{
			// The score label shows one second after resuming, and the next scene has loaded after
			// four more seconds.
			screen = Do("walk Exit", "click resume", "wait 1");
			Assert.Matches("label: Score: [1-9][0-9]*", screen);
			screen = Do("wait 4");
		}
		finally
		{
			Console.SetError(log);
		}
		Assert.StartsWith("scene 2", screen);
		Assert.True(Game.thePlayer.levels[1].isCompleted);
		Assert.True(Game.thePlayer.levels[2].isCurrent);
		Assert.DoesNotContain("Exception", errors.ToString());
	}
}
