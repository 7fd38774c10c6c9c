// Stand-in for the ad service's Unity plugin (GoogleMobileAds.Api, GoogleMobileAds.Common): no ad
// is fetched. Every load succeeds, and a shown ad is opened and then closed, as when the player has
// watched it and closed it.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice (string deviceId) { return this; }

			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize (0, 0);

		public AdSize (int width, int height) { }
	}

	public enum AdPosition
	{
		TopLeft
	}

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

		/// <summary>
		/// This LoadAd ignores its request and loads nothing, while the real plugin's BannerView
		/// requests an ad.
		/// </summary>
		public void LoadAd (AdRequest request) { }

		public void Show () { Console.WriteLine ("Banner shown: " + adUnitId); }
	}

	public class InterstitialAd
	{
		bool loaded;

		/// <summary>
		/// OnAdFailedToLoad and OnAdLeavingApplication are never raised in this stub.
		/// </summary>
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			if (OnAdLoaded != null)
				OnAdLoaded (this, EventArgs.Empty);
		}

		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			loaded = false;
			if (OnAdOpening != null)
				OnAdOpening (this, EventArgs.Empty);
			if (OnAdClosed != null)
				OnAdClosed (this, EventArgs.Empty);
		}

		public void Destroy () { loaded = false; }
	}

	public class RewardBasedVideoAd
	{
	}

	public enum PurchaseResolutionType
	{
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	public interface ICustomInAppPurchase
	{
		string ProductId { get; }

		void RecordResolution (PurchaseResolutionType resolution);
	}
}
