/*
 * Covers the ways of gaining lives: watching ads, buying from the store, unlimited lives and
 * restoring purchases. Advertisement and Store expose settable results (answer, ready,
 * answersPaid) that tests set before clicking, which chooses what the ad or purchase reports.
 * Purchase holds the path prefix shared by the buttons of the purchase panel.
 */
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class LivesTests : GameTest
{
	private const string Purchase = "purchaseLivesPanel/Panel/";

	private string OpenGetMoreLivesInTheMenu()
	{
		OfflinePlayer();
		Start();
		return Do("click LivesButton");
	}

	[Fact]
	public void WatchingAdsGivesThreeLivesAfterTheAdsToSeeAndIsSaved()
	{
		// With three ads required, the button counts down from 3 to 2. After the third ad, the 9
		// lives become 12 and the counter returns to 3.
		Game.AdsToSeeToGetLife = 3;
		Assert.Contains("getMoreLivesPanel/Panel/watchAdsButton/Text: Watch 3 Ads for 1 Life", OpenGetMoreLivesInTheMenu());
		Assert.Contains("watchAdsButton/Text: Watch 2 Ads for 1 Life", Do("click getMoreLivesPanel/Panel/watchAdsButton"));
		string screen = Do("click getMoreLivesPanel/Panel/watchAdsButton", "click getMoreLivesPanel/Panel/watchAdsButton");
		Assert.Contains("LivesButton/livesText: x12", screen);
		Assert.Contains("watchAdsButton/Text: Watch 3 Ads for 1 Life", screen);
		// The 12 lives survive a restart, so the gain was saved.
		Assert.Contains("LivesButton/livesText: x12", Restart());
	}

	[Fact]
	public void TheStoreAnswersUnpaidAndTheLivesStayAsTheyWere()
	{
		OpenGetMoreLivesInTheMenu();
		// Store.answersPaid is not set here, so no buy or restore changes the 9 lives or sets
		// unlimited lives.
		string screen = Do("click getMoreLivesPanel/Panel/purchaseLivesButton", "click " + Purchase + "buy33LivesButton",
			"click " + Purchase + "buy99LivesButton", "click " + Purchase + "buyUnlimitedLivesButton", "click " + Purchase + "restorePurchasesButton");
		Assert.Contains("LivesButton/livesText: x9", screen);
		Assert.False(Game.thePlayer.hasUnlimitedLives);
	}

	[Fact]
	public void InALevelTheGameOverAndNoLivesPanelsOfferAdsAndTheStore()
	{
		OfflinePlayer(p => p.lives = 2);
		Start();
		// Entering with 2 lives leaves 1, and at 33.1 s the time-out has taken the last life and
		// shown the game-over panel.
		Do("click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton", "click levelsMenuPanel/LevelButton(Clone)#1", "wait 33.1");
		string screen = Do("click gameOverPanel/Panel/playAgainButton", "click noLivesPanel/Panel/getMoreLivesButton");
		Assert.DoesNotContain("noLivesPanel", screen);
		// Inside the level, one finished ad takes the lives from 0 to 3.
		Assert.Contains("LivesText: x3", Do("click getMoreLivesPanel/Panel/watchAdsButton"));

		// The unpaid 33-life purchase leaves x3, and the two back buttons return to the game-over
		// panel.
		screen = Do("click getMoreLivesPanel/Panel/purchaseLivesButton", "click " + Purchase + "buy33LivesButton", "click " + Purchase + "backButton", "click getMoreLivesPanel/Panel/backButton");
		Assert.Contains("LivesText: x3", screen);
		Assert.Contains("gameOverPanel/Panel/titleText", screen);
		Assert.Contains("getMoreLivesPanel", Do("click gameOverPanel/Panel/getMoreLivesButton"));
	}

	[Fact]
	public void PaidAnswersGiveTheLivesBought()
	{
		OpenGetMoreLivesInTheMenu();
		Store.answersPaid = true;
		Do("click getMoreLivesPanel/Panel/purchaseLivesButton", "click " + Purchase + "buy33LivesButton");
		// With paid answers, the purchases add up: 9 + 33 + 99 = 141.
		Assert.Contains("LivesButton/livesText: x141", Do("click " + Purchase + "buy99LivesButton"));
		Assert.Contains("LivesButton/livesText: x141", Restart());
	}

	[Fact]
	public void UnlimitedLivesShowX999AndEnteringALevelCostsNoLife()
	{
		OpenGetMoreLivesInTheMenu();
		Store.answersPaid = true;
		// Unlimited lives display as x999 while the stored count stays 9, and entering a level
		// takes nothing from it.
		Assert.Contains("LivesButton/livesText: x999", Do("click getMoreLivesPanel/Panel/purchaseLivesButton", "click " + Purchase + "buyUnlimitedLivesButton"));
		Do("click " + Purchase + "backButton", "click getMoreLivesPanel/Panel/backButton");
		string screen = Do("click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton", "click levelsMenuPanel/LevelButton(Clone)#1");
		Assert.Contains("LivesText: x999", screen);
		Assert.Equal(9, Game.thePlayer.lives);
	}

	[Fact]
	public void RestoreGivesBackTheUnlimitedLivesTheStoreSaysWereBought()
	{
		OpenGetMoreLivesInTheMenu();
		Store.answersPaid = true;
		Do("click getMoreLivesPanel/Panel/purchaseLivesButton", "click " + Purchase + "buyUnlimitedLivesButton");
		// The flag is cleared locally so that only the store's restore can set it again.
		Game.thePlayer.hasUnlimitedLives = false;
		Assert.Contains("LivesButton/livesText: x999", Do("click " + Purchase + "restorePurchasesButton"));
	}

	[Fact]
	public void AnAdSkippedFailedOrNotReadyGivesNothing()
	{
		OpenGetMoreLivesInTheMenu();
		// Skipped, failed and not-ready ads each leave the lives at 9, and none is counted in
		// watchedAds.
		Advertisement.answer = ShowResult.Skipped;
		Do("click getMoreLivesPanel/Panel/watchAdsButton");
		Advertisement.answer = ShowResult.Failed;
		Do("click getMoreLivesPanel/Panel/watchAdsButton");
		Advertisement.answer = ShowResult.Finished;
		Advertisement.ready = false;
		Assert.Contains("LivesButton/livesText: x9", Do("click getMoreLivesPanel/Panel/watchAdsButton"));
		Assert.Equal(0, Game.thePlayer.watchedAds);
	}
}
