/*
 * Drives a level through uGUI object paths. A click names an object by its hierarchy path, and the
 * screen lists each object's path with its state. The "(Clone)#n" suffix tells the cloned level
 * buttons apart, with #1 showing text 01. Tests cover lives, the translated HUD, running out of
 * time, the pause options, the level's objects (fields, changers, keys, teleporters, one-way
 * fields, bumps) and finishing the level. Hero reads HeroManager.Instance on each access, so it
 * always follows the hero of the scene that is loaded now.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	private string EnterFirstLevel()
	{
		// EnterFirstLevel seeds no player, so every caller calls OfflinePlayer first.
		Start();
		return Do("click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton", "click levelsMenuPanel/LevelButton(Clone)#1");
	}

	private static HeroManager Hero
	{
		get { return HeroManager.Instance; }
	}

	[Fact]
	public void EnteringALevelCostsALifeTranslatesTheHudAndCountsTheTimeDown()
	{
		OfflinePlayer();
		// The language is stored before entering, so the level's HUD and pause panel come up in
		// Greek.
		PlayerPrefs.SetInt("language", (int)GameLanguage.Greek);
		string screen = EnterFirstLevel();
		Assert.StartsWith("scene 1", screen);
		// The seeded player has 9 lives, and entering the level costs one, leaving 8.
		Assert.Contains("LivesText: x8", screen);
		Assert.Equal(8, Game.thePlayer.lives);
		Assert.Contains("Hero: hero White at", screen);
		Assert.Contains("EnergySlider: 30.0/30", screen);
		Assert.Contains("TutorialText: Για να μπορείτε", screen);
		// The energy starts at 30 and drops by one per second: 30 - 10 = 20 after ten seconds.
		Assert.Contains("EnergySlider: 20.0/30", Do("wait 10"));

		// 10 + 5.1 s passes the 15 s half of the 30 s limit, so the warning text and sound appear
		// and then clear within two seconds.
		screen = Do("wait 5.1");
		Assert.Contains("TimeAlmostUpText: Ο χρόνος εξαντλείται, βιαστείτε!\n", screen);
		Assert.Contains("sounds: timeIsUp", screen);
		Assert.DoesNotContain("TimeAlmostUpText", Do("wait 2"));

		Assert.Contains("optionsMenuPanel/Panel/resumeGameButton/Text: Συνέχεια", Do("click PauseToggle"));
	}

	[Fact]
	public void WhenTimeRunsOutTheHeroDiesAndTheGameOverPanelShowsThreeSecondsLater()
	{
		OfflinePlayer();
		EnterFirstLevel();
		// At 30 s the hero is dead but the panel is not shown. It appears between 32.9 s and 33.1
		// s, and the death has taken a second life (8 to 7).
		string screen = Do("wait 30");
		Assert.Contains(" dead", screen);
		Assert.DoesNotContain("gameOverPanel", screen);
		Assert.DoesNotContain("gameOverPanel", Do("wait 2.9"));
		screen = Do("wait 0.2");
		Assert.Contains("gameOverPanel/Panel/titleText: You Lost :(", screen);
		Assert.Contains("LivesText: x7", screen);

		screen = Do("click gameOverPanel/Panel/playAgainButton");
		Assert.StartsWith("scene 1", screen);
		// Play Again reloads the level without taking a further life: the count stays at x7.
		Assert.Contains("LivesText: x7", screen);
		Assert.Contains(" alive", screen);
	}

	[Fact]
	public void PlayAgainWithNoLivesLeftOpensTheNoLivesPanel()
	{
		OfflinePlayer(p => p.lives = 2);
		EnterFirstLevel();
		// Starting with 2 lives, entering leaves 1 and the time-out leaves 0, so Play Again finds
		// none left.
		Assert.Contains("LivesText: x0", Do("wait 33.1"));
		string screen = Do("click gameOverPanel/Panel/playAgainButton");
		Assert.Contains("noLivesPanel/Panel/titleText: No lives :(", screen);
		Assert.DoesNotContain("gameOverPanel", screen);
	}

	[Fact]
	public void PauseShowsTheOptionsWhoseButtonsResumeRestartToggleAndGoBackToTheMenu()
	{
		OfflinePlayer();
		EnterFirstLevel();
		string screen = Do("click PauseToggle");
		Assert.Contains("optionsMenuPanel/Panel/soundsButton/Text: Sounds On (green)", screen);
		Assert.Contains("optionsMenuPanel/Panel/joystickButton/Text: Joystick Side: Right", screen);
		// While paused, the energy stays at 30 after a second.
		Assert.Contains("EnergySlider: 30.0/30", Do("wait 1"));

		screen = Do("click optionsMenuPanel/Panel/soundsButton", "click optionsMenuPanel/Panel/joystickButton");
		Assert.Contains("optionsMenuPanel/Panel/soundsButton/Text: Sounds Off (red)", screen);
		Assert.Contains("optionsMenuPanel/Panel/joystickButton/Text: Joystick Side: Left", screen);
		// With the joystick on the left, the zone runs from 54 to 54 + 360 = 414 px.
		Assert.Contains("Joystick: joystick zone x 54 to 414", screen);

		screen = Do("click optionsMenuPanel/Panel/resumeGameButton");
		Assert.DoesNotContain("optionsMenuPanel", screen);
		Assert.Contains("PauseToggle: off", screen);
		// After resuming, the clock runs again: one second takes the energy from 30 to 29.
		Assert.Contains("EnergySlider: 29.0/30", Do("wait 1"));

		screen = Do("click PauseToggle", "click optionsMenuPanel/Panel/restartGameButton");
		Assert.StartsWith("scene 1", screen);
		// Restart charges a life (8 to 7) and resets the energy to 30.
		Assert.Contains("LivesText: x7", screen);
		Assert.Contains("EnergySlider: 30.0/30", screen);

		Assert.StartsWith("scene 0", Do("click PauseToggle", "click optionsMenuPanel/Panel/backToMainMenuButton"));
		// Leaving through the pause menu must also restore timeScale, or the menu scene would run
		// paused.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RestartWithNoLivesOpensTheNoLivesPanel()
	{
		// With one life, entering uses it up, so Restart stays in scene 1 and shows the No lives
		// panel.
		OfflinePlayer(p => p.lives = 1);
		EnterFirstLevel();
		string screen = Do("click PauseToggle", "click optionsMenuPanel/Panel/restartGameButton");
		Assert.StartsWith("scene 1", screen);
		Assert.Contains("noLivesPanel/Panel/titleText: No lives :(", screen);
	}

	[Fact]
	public void WalkingThroughTheLevelChangesColourPassesFieldsOpensLocksAndTeleports()
	{
		OfflinePlayer();
		EnterFirstLevel();
		// The hero starts White and the field is Green and solid, so walking into it bumps the
		// hero.
		Assert.Contains("Field: field Green solid", Do("walk Field"));
		Assert.True(Hero.GetComponent<Joystick2Move>().bumped);

		// ChangerA turns the hero Green, counts the change in become_green, tints the HUD and
		// makes the Green field passable and half transparent.
		string screen = Do("wait 1", "walk ChangerA");
		Assert.Contains("Hero: hero Green", screen);
		Assert.Matches("EnergySlider: [0-9.]+/30 \\(green\\)", screen);
		Assert.Contains("PauseToggle: off (green)", screen);
		Assert.Equal(1, Game.thePlayer.become_green);
		Assert.Contains("Field: field Green passable half transparent", screen);
		Do("walk Field");
		Assert.False(Hero.GetComponent<Joystick2Move>().bumped);

		// Picking up the key as Green leaves LockedField in place; after ChangerB the same pickup
		// removes it.
		Assert.Contains("LockedField", Do("walk KeyPickup"));
		Assert.DoesNotContain("LockedField", Do("walk ChangerB", "walk KeyPickup"));

		Do("walk ChangerA");
		// TeleporterA sends the hero to (-3, 0, -4). Stepping onto TeleporterB right after
		// arriving leaves the hero there. Only after walking elsewhere (Exit) does B send the hero
		// on, to (3, 0, -4).
		Assert.Contains("Hero: hero Green at (-3.0, 0.0, -4.0)", Do("walk TeleporterA"));
		Assert.Contains("Hero: hero Green at (-3.0, 0.0, -4.0)", Do("walk TeleporterB"));
		Assert.Contains("Hero: hero Green at (3.0, 0.0, -4.0)", Do("walk Exit", "walk TeleporterB"));
	}

	[Fact]
	public void TheOneWayFieldLetsTheHeroThroughOnlyAlongItsArrowAndInItsColour()
	{
		OfflinePlayer();
		EnterFirstLevel();
		Do("walk OneWayField");
		Assert.True(Hero.GetComponent<Joystick2Move>().bumped);

		Do("wait 1", "walk ChangerA", "walk OneWayField");
		Assert.False(Hero.GetComponent<Joystick2Move>().bumped);

		// Facing -z goes against the arrow, so even a Green hero is bumped.
		Hero.transform.forward = new Vector3(0, 0, -1);
		Do("walk OneWayField");
		Assert.True(Hero.GetComponent<Joystick2Move>().bumped);
	}

	[Fact]
	public void ABumpPushesTheHeroBackAndEndsAfterTheBumpTime()
	{
		OfflinePlayer();
		EnterFirstLevel();
		// The bump lasts between 0.4 and 0.6 s. It pushes the hero back past z = -3, and once it
		// ends the hero does not drift any further.
		Do("walk LockedField", "wait 0.4");
		Assert.True(Hero.GetComponent<Joystick2Move>().bumped);
		Assert.True(Hero.transform.position.z < -3f);
		Do("wait 0.2");
		Assert.False(Hero.GetComponent<Joystick2Move>().bumped);
		float z = Hero.transform.position.z;
		Do("wait 1");
		Assert.Equal(z, Hero.transform.position.z);
	}

	[Fact]
	public void ATeleporterOfAnotherColourDoesNothing()
	{
		OfflinePlayer();
		EnterFirstLevel();
		Do("walk ChangerB", "walk TeleporterA");
		// The hero keeps its starting x of 0, and TeleporterB is not marked as an arrival point.
		Assert.Equal(Vector3.zero.x, Hero.transform.position.x);
		Assert.False(Find<Teleporter>("TeleporterB").JustCame);
	}

	[Fact]
	public void TheExitCountsTheBonusKeepsTheHighScoreAndLoadsTheNextLevel()
	{
		// A seeded high score of 5 lets the check below prove that a higher score replaced it.
		OfflinePlayer(p => p.levels[1].high_score = 5);
		EnterFirstLevel();
		// Pausing right after reaching the exit must keep the Paused state. The score appears only
		// after resuming, and the next level loads four seconds later.
		Do("walk Exit", "click PauseToggle");
		Assert.Equal(GameState.Paused, Game._gameState);
		string screen = Do("click optionsMenuPanel/Panel/resumeGameButton", "wait 1");
		Assert.Matches("ScoreText: Score: [1-9][0-9]*", screen);
		screen = Do("wait 4");
		Assert.StartsWith("scene 2", screen);
		Level level = Game.thePlayer.levels[1];
		Assert.True(level.high_score > 5);
		Assert.True(level.isCompleted);
		Assert.False(level.isCurrent);
		Assert.True(Game.thePlayer.levels[2].isCurrent);

		// Restart reloads the saved player, so the grid shows 01 completed (yellow) and 02 current
		// (green).
		screen = Restart();
		screen = Do("click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton");
		Assert.Contains("levelsMenuPanel/LevelButton(Clone)#1/Text: 01 (yellow)", screen);
		Assert.Contains("levelsMenuPanel/LevelButton(Clone)#2/Text: 02 (green)", screen);
	}
}
