/*
 * Covers the main menu scene through uGUI object paths. This includes the first-start connection
 * choice, the level grid and its colours and locks, level info and the No lives panel, and options
 * saved across Restart. It also covers language switching, the lives counter and quitting, the
 * music player and the waving menu hero. Restart reloads from the saved state, so assertions after
 * it show what was persisted.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstStartAsksForTheConnectionModeAndOfflineLeadsToTheMenuForGood()
	{
		// With no saved player, the first start asks for the connection mode. Choosing offline
		// makes the user local, and after Restart the question is not asked again.
		Assert.Contains("connectionModePanel/Panel/titleText: Connection Mode", Start());
		string screen = Do("click connectionModePanel/Panel/offlineButton", "click offlineModePanel/Panel/OKButton");
		Assert.DoesNotContain("connectionModePanel", screen);
		Assert.Contains("mainMenuPanel/StartGameButton/Text: Start Game", screen);
		Assert.True(Game.isUserLocal);

		screen = Restart();
		Assert.DoesNotContain("connectionModePanel", screen);
		Assert.Contains("mainMenuPanel/StartGameButton/Text: Start Game", screen);
	}

	[Fact]
	public void LevelGridColoursCurrentCompletedAndOtherLevelsAndLocksHard06To10()
	{
		OfflinePlayer(p => { p.levels[1].isCompleted = true; p.levels[1].isCurrent = false; p.levels[2].isCurrent = true; });
		Start();
		string screen = Do("click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton");
		Assert.Contains("levelsMenuPanel/currentDifficultyText: Very Easy Mode / Choose Level", screen);
		Assert.Contains("levelsMenuPanel/LevelButton(Clone)#1/Text: 01 (yellow)", screen);
		Assert.Contains("levelsMenuPanel/LevelButton(Clone)#2/Text: 02 (green)", screen);
		// Very Easy has ten level buttons: #10 exists and #11 does not.
		Assert.Contains("levelsMenuPanel/LevelButton(Clone)#10/Text: 10 (red)", screen);
		Assert.DoesNotContain("LevelButton(Clone)#11", screen);

		screen = Do("click levelsMenuPanel/BackButton", "click startGameMenuPanel/HardModeButton");
		// In Hard Mode, levels 06 onward carry a lock image. Clicking one stays in scene 0 and
		// plays no sound, unlike a red but unlocked level, which plays notAvailable.
		Assert.Contains("levelsMenuPanel/LevelButton(Clone)#6/LockedImage: image", screen);
		Assert.DoesNotContain("levelsMenuPanel/LevelButton(Clone)#5/LockedImage", screen);
		screen = Do("click levelsMenuPanel/LevelButton(Clone)#6");
		Assert.StartsWith("scene 0", screen);
		Assert.DoesNotContain("sounds:", screen);
	}

	[Fact]
	public void TheCurrentLevelLoadsItsScene()
	{
		OfflinePlayer();
		Start();
		string screen = Do("click mainMenuPanel/StartGameButton", "click startGameMenuPanel/EasyModeButton", "click levelsMenuPanel/LevelButton(Clone)#1");
		// Easy Mode's first level loads scene 11, just past the ten Very Easy levels that use
		// scenes from 1 upward.
		Assert.StartsWith("scene 11", screen);
	}

	[Fact]
	public void ACompletedLevelShowsItsHighScoreAndReplays()
	{
		OfflinePlayer(p => { p.levels[1].isCompleted = true; p.levels[1].isCurrent = false; p.levels[1].high_score = 120; });
		Start();
		string screen = Do("click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton", "click levelsMenuPanel/LevelButton(Clone)#1");
		// A completed level opens the info panel with its stored high score of 120, and Replay
		// loads its scene.
		Assert.Contains("levelInfoPanel/Panel/statusText: High Score: 120", screen);
		Assert.StartsWith("scene 1", Do("click levelInfoPanel/Panel/ReplayButton"));
	}

	[Fact]
	public void OtherLevelsPlayTheNotAvailableSoundAndNoLivesOpensTheNoLivesPanel()
	{
		// With 0 lives, clicking the current level opens the No lives panel and stays in scene 0.
		// With one life, the red level 03 plays the notAvailable sound.
		OfflinePlayer(p => p.lives = 0);
		Start();
		Do("click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton");
		string screen = Do("click levelsMenuPanel/LevelButton(Clone)#1");
		Assert.Contains("noLivesPanel/Panel/titleText: No lives :(", screen);
		Assert.StartsWith("scene 0", screen);

		Game.thePlayer.lives = 1;
		Assert.Contains("sounds: notAvailable", Do("click levelsMenuPanel/LevelButton(Clone)#3"));
	}

	[Fact]
	public void OptionsChangeMusicSoundsAndJoystickAndAreSavedByBack()
	{
		OfflinePlayer();
		Start();
		string screen = Do("click mainMenuPanel/OptionsButton");
		Assert.Contains("optionsMenuPanel/MusicButton/Text: Music On (green)", screen);
		Assert.Contains("optionsMenuPanel/ConnectionButton/Text: Connection: Offline (red)", screen);
		// Each of the three buttons flips one setting. BackToMenuButton saves them, and the values
		// shown after Restart prove it.
		screen = Do("click optionsMenuPanel/MusicButton", "click optionsMenuPanel/SoundsButton", "click optionsMenuPanel/JoystickButton");
		Assert.Contains("optionsMenuPanel/MusicButton/Text: Music Off (red)", screen);
		Assert.Contains("optionsMenuPanel/SoundsButton/Text: Sounds Off (red)", screen);
		Assert.Contains("optionsMenuPanel/JoystickButton/Text: Joystick Side: Left", screen);
		Do("click optionsMenuPanel/BackToMenuButton");

		Restart();
		screen = Do("click mainMenuPanel/OptionsButton");
		Assert.Contains("optionsMenuPanel/MusicButton/Text: Music Off (red)", screen);
		Assert.Contains("optionsMenuPanel/SoundsButton/Text: Sounds Off (red)", screen);
		Assert.Contains("optionsMenuPanel/JoystickButton/Text: Joystick Side: Left", screen);
	}

	[Fact]
	public void ChoosingGreekRetranslatesTheMenuAndSpanishFallsBackToEnglish()
	{
		OfflinePlayer();
		Start();
		// Dropdown index 4 selects Greek, and the options and main menu texts switch at once;
		// index 6 leaves the English text.
		string screen = Do("click mainMenuPanel/OptionsButton", "click optionsMenuPanel/LanguageButton", "choose languagePanel/Panel/languageDropdown 4");
		Assert.Contains("languagePanel/Panel/languageDropdown: Greek", screen);
		Assert.Contains("optionsMenuPanel/BackToMenuButton/Text: Επιστροφή στο Μενού", screen);
		Assert.Contains("Επιλογές", Do("click languagePanel/Panel/BackButton", "click optionsMenuPanel/BackToMenuButton"));

		screen = Do("click mainMenuPanel/OptionsButton", "click optionsMenuPanel/LanguageButton", "choose languagePanel/Panel/languageDropdown 6");
		Assert.Contains("optionsMenuPanel/BackToMenuButton/Text: Back To Menu", screen);
	}

	[Fact]
	public void TheLivesCounterShowsTheLivesAndCancelQuits()
	{
		OfflinePlayer(p => p.lives = 5);
		Assert.Contains("LivesButton/livesText: x5", Start());
		// The Cancel input quits the application, which the test sees through
		// Application.quitting.
		Do("press Cancel");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void MusicTurnedOnAfterAStartWithMusicOffPlaysThePlaylist()
	{
		OfflinePlayer();
		// With music stored as off, Start creates no music player. Turning music on in the options
		// then plays one of the three songs.
		PlayerPrefs.SetInt("musicEnabled", 0);
		Assert.DoesNotContain("MusicPlayer:", Start());
		string screen = Do("click mainMenuPanel/OptionsButton", "click optionsMenuPanel/MusicButton");
		Assert.Matches("MusicPlayer: music song[123] playing", screen);
	}

	[Fact]
	public void MusicPlaysFromThePlaylistTheHeroWavesAndTheConsoleShowsTheLog()
	{
		OfflinePlayer();
		string screen = Start();
		Assert.Matches("MusicPlayer: music song[123] playing", screen);
		screen = Do("click mainMenuPanel/OptionsButton", "click optionsMenuPanel/MusicButton");
		Assert.Matches("MusicPlayer: music song[123] stopped", screen);

		Assert.Contains("MainMenuHero: menu hero Idle", screen);
		// The menu hero waves by 7.5 s and is idle again two seconds later.
		Assert.Contains("MainMenuHero: menu hero Wave", Do("wait 7.5"));
		Assert.Contains("MainMenuHero: menu hero Idle", Do("wait 2"));

		Assert.Contains("consolePanel/consoleText: isFirstTimeUser = False", Do("click ConsoleButton"));
	}

	[Fact]
	public void TheMusicPlayerStaysAloneWhenTheMenuLoadsAgainAndStopsAtTheEndOfAPlaylistWithoutLoop()
	{
		OfflinePlayer();
		Start();
		// Loading the menu scene again must not add a second object named MusicPlayer, which would
		// show as MusicPlayer#2.
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		Assert.DoesNotContain("MusicPlayer#2", Do("wait 1"));

		MusicPlayer music = Find<MusicPlayer>("MusicPlayer");
		// With loop and shuffle off, the playlist plays in order, so after 300 s it has stopped on
		// song3.
		music.playlistLoop = false;
		music.playlistShuffle = false;
		Assert.Contains("MusicPlayer: music song3 stopped", Do("wait 300"));
	}
}
