/*
 * Checks the coin economy through the map screen. Each test starts from Game.Open, which gives 50
 * coins in a fresh data folder, then clicks buttons or calls the ad manager's handlers directly.
 * It then reads the coin balance, the panels under pnlBuyFullVer and whether the controls are on,
 * so the test itself sets the order of ad events.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoinTests
{
	static GameObject ErrorPanel { get { return Game.Tagged ("pnlBuyFullVer").transform.GetChild (1).gameObject; } }

	[Fact]
	public void RunningOutShowsTheBuyPanelAndWatchingAnAdEarnsTenSavedCoins ()
	{
		Game.Open ();
		// US costs two coins a selection, so 25 selections spend exactly the 50 a new player
		// starts with.
		for (int click = 0; click < 25; click++)
			Game.Select ("US");
		Assert.Equal (0f, Game.Coins);
		Assert.False (Game.BuyPanel.activeSelf);

		Game.Select ("US");

		Assert.True (Game.BuyPanel.activeSelf);
		Assert.False (Game.ControlsEnabled ());

		Game.Click ("pnlBuyFullVer", "pnlBuy/btnEarnCoins");

		Assert.Equal (10f, Game.Coins);
		Assert.Equal ("10", Game.Text ("txtAvailableCoins"));
		Assert.False (Game.BuyPanel.activeSelf);
		Assert.True (Game.ControlsEnabled ());
		// Dropping the cached player and loading again reads the save file back, which proves the
		// ten coins were written.
		BoardManager.localPlayerData = null;
		BoardManager.LoadData ();
		Assert.Equal (10f, Game.Coins);
	}

	[Fact]
	public void AnAdClosedAfterShowAdHasRequestedTheNextOneDestroysOnlyItself ()
	{
		BoardManager boardManager = Game.Open ();
		InterstitialAd shown = boardManager.interstitial;
		// On a device the ad closes after ShowAd has returned.
		shown.OnAdClosed -= TelvarenAdManager.Instance ().HandleOnAdClosed;
		boardManager.earnCoins ();
		InterstitialAd next = boardManager.interstitial;

		TelvarenAdManager.Instance ().HandleOnAdClosed (shown, EventArgs.Empty);

		Assert.Same (next, boardManager.interstitial);
		Assert.True (next.IsLoaded ());
		// The 50 starting coins plus the 10 from earnCoins.
		Assert.Equal (60f, Game.Coins);
	}

	[Fact]
	public void TheBuyPanelClosesWithoutCoinsAndAFailedAdShowsTheErrorPanel ()
	{
		Game.Open ();
		Game.Coins = 0;
		Game.Select ("US");
		Game.Click ("pnlBuyFullVer", "pnlBuy/btnClose");
		Assert.False (Game.BuyPanel.activeSelf);
		Assert.True (Game.ControlsEnabled ());
		Assert.Equal (0f, Game.Coins);

		TelvarenAdManager.Instance ().HandleOnAdFailedToLoad (null, EventArgs.Empty);

		Assert.True (ErrorPanel.activeSelf);
		Assert.False (Game.ControlsEnabled ());

		Game.Click ("pnlBuyFullVer", "pnlError/btnClose");

		Assert.False (ErrorPanel.activeSelf);
		Assert.True (Game.ControlsEnabled ());
	}

	[Fact]
	public void TheBannerShowsInTheFreeEdition ()
	{
		BoardManager boardManager = Game.Open ();

		Assert.Contains ("Banner shown", Game.Printed (boardManager.showBanner));
	}

	[Fact]
	public void TheScoreboardShowsThePlayersFiguresAfterACoinCheck ()
	{
		Game.Open ();
		Game.Click ("pnlFindContryGame", "btnStartGame");
		QuizTests.Right ().OnPointerClick (null);

		Game.Select ("BR");
		Game.Select ("BR");

		string rewards = "pnlScoreBoard/pnlRewards/pnlRewards/pnlRewards/";
		Assert.Equal ("49", Game.Find<Text> ("scoreBoardPanel", rewards + "pnlAvailableRewards/txtAvailableRewards").text);
		// One visited country, BR, of the twelve listed: 1/12 × 100 rounded to two places.
		Assert.Equal ("8.33%", Game.Find<Text> ("scoreBoardPanel", rewards + "pnlCountriesExplored/txtCountriesExplored").text);
		Assert.Equal ("1", Game.Find<Text> ("scoreBoardPanel", rewards + "pnlQuizCovered/txtQuizCovered").text);
		Assert.Equal ("1", Game.Find<Text> ("scoreBoardPanel", rewards + "pnlQuizAns/txtQuizAns").text);
		Assert.Equal ("5", Game.Find<Text> ("scoreBoardPanel", rewards + "pnlQuizRE/txtQuizRewardsEarned").text);
	}
}
