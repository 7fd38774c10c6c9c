using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// One shared instance, made on the first Instance call; the board manager is fetched at that
/// moment and kept.
/// </summary>
public class TelvarenAdManager {
	private static TelvarenAdManager telvarenAdManager;
	private  RewardBasedVideoAd rewardBasedVideo;
	private BoardManager boardManager;

	public static bool rewardBasedEventHandlersSet = false;
	public static bool isAdFailed = false;

	public TelvarenAdManager () {
	}
		
	public static TelvarenAdManager Instance () {
		if (TelvarenAdManager.telvarenAdManager == null) {
			TelvarenAdManager.telvarenAdManager = new TelvarenAdManager ();
			telvarenAdManager.boardManager = BoardManager.Instance();
		}
		return TelvarenAdManager.telvarenAdManager;
	}

	public BannerView requestBanner() {
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID"; // telvaren pet game banner
		
		BannerView bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.TopLeft);
		
		AdRequest request = new AdRequest.Builder ()
			.AddTestDevice (AdRequest.TestDeviceSimulator)       // Simulator.
			.AddTestDevice ("TEST_DEVICE_ID_1")      // Asus Tablet
			.AddTestDevice ("TEST_DEVICE_ID_2")      // Alcatel A8
			.AddTestDevice ("TEST_DEVICE_ID_3")      // Sony Xperia M4
			.AddTestDevice ("TEST_DEVICE_ID_4")      // Sony Xperia Z Ultra
			.AddTestDevice ("TEST_DEVICE_ID_5")      // Huawei P8
			.Build ();
		
		// Load the banner with the request.
		bannerView.LoadAd (request);

		return bannerView;
	}
	
	public InterstitialAd RequestInterstitial() {
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID"; // telvaren pet game intersticial
		
		InterstitialAd interstitial = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder ()
			.AddTestDevice (AdRequest.TestDeviceSimulator)       // Simulator.
			.AddTestDevice ("TEST_DEVICE_ID_1")      // Asus Tablet
			.AddTestDevice ("TEST_DEVICE_ID_2")      // Alcatel A8
			.AddTestDevice ("TEST_DEVICE_ID_3")      // Sony Xperia M4
			.AddTestDevice ("TEST_DEVICE_ID_4")      // Sony Xperia Z Ultra
			.AddTestDevice ("TEST_DEVICE_ID_5")      // Huawei P8
			.Build ();
		
		// Handlers are attached before LoadAd so the load result is not missed.
		interstitial.OnAdLoaded += HandleOnAdLoaded;
		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		interstitial.OnAdOpening += HandleOnAdOpening;
		interstitial.OnAdClosed += HandleOnAdClosed;
		interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

		
		// Load the interstitial with the request.
		interstitial.LoadAd (request);
		
		return interstitial;
	}

	/// <summary>
	/// Same as RequestInterstitial but its closed handler only destroys the closed ad, so closing
	/// this ad gives no coins and no reload.
	/// </summary>
	public InterstitialAd RequestInterstitialRandom() {
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID"; // telvaren pet game intersticial
		
		InterstitialAd interstitial = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder ()
			.AddTestDevice (AdRequest.TestDeviceSimulator)       // Simulator.
			.AddTestDevice ("TEST_DEVICE_ID_1")      // Asus Tablet
			.AddTestDevice ("TEST_DEVICE_ID_2")      // Alcatel A8
			.AddTestDevice ("TEST_DEVICE_ID_3")      // Sony Xperia M4
			.AddTestDevice ("TEST_DEVICE_ID_4")      // Sony Xperia Z Ultra
			.AddTestDevice ("TEST_DEVICE_ID_5")      // Huawei P8
			.Build ();
		
		interstitial.OnAdLoaded += HandleOnAdLoaded;
		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		interstitial.OnAdOpening += HandleOnAdOpening;
		interstitial.OnAdClosed += (sender, args) => interstitial.Destroy();
		interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

		
		// Load the interstitial with the request.
		interstitial.LoadAd (request);
		
		return interstitial;
	}
	
	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
	}
	
	/// <summary>
	/// Sets the static failure flag; only a closed ad from RequestInterstitial clears it again.
	/// </summary>
	public void HandleOnAdFailedToLoad(object sender, EventArgs args)
	{
		boardManager.showErrorMsgPanel();
		isAdFailed = true;
	}
	
	public void HandleOnAdOpening(object sender, EventArgs args)
	{
	}
	
	/// <summary>
	/// Each close destroys the closed interstitial (ShowAd has already requested the next one), adds
	/// 10 coins (e.g. 90 becomes 100), then saves.
	/// </summary>
	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		isAdFailed = false;
		((InterstitialAd) sender).Destroy();
		BoardManager.getPlayerData().availableCoins += 10f;
		// The coin label is refreshed only when local player data exists; saving happens either
		// way.
		if (BoardManager.localPlayerData != null) {
			boardManager.txtAvailableCoins.text = BoardManager.getPlayerData().availableCoins.ToString();
		}
		BoardManager.SaveData();
	}
	
	public void HandleOnAdLeavingApplication(object sender, EventArgs args)
	{
	}

	/// <summary>
	/// Does nothing outside the free edition, or when no ad has loaded yet; in that case no new
	/// request is made either.
	/// </summary>
	public void ShowAd(string zone = "rewardedVideo") {
		if (!BoardManager.LITE) {
			return;
		}

		if (boardManager.interstitial.IsLoaded ()) {
			boardManager.interstitial.Show ();
			// A fresh request starts right after Show so the next call has one loading.
			boardManager.interstitial = telvarenAdManager.RequestInterstitial();
		}
	}

	public void ShowAdRandom(string zone = "rewardedVideo") {
		if (!BoardManager.LITE) {
			return;
		}
		
		if (boardManager.interstitialRandom.IsLoaded ()) {
			boardManager.interstitialRandom.Show ();
			boardManager.interstitialRandom = telvarenAdManager.RequestInterstitialRandom();
		}
	}
}
