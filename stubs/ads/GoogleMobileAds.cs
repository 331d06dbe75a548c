// Plain stand-in for the AdMob SDK (GoogleMobileAds, an ad service): each call prints what the
// network was asked to do; a load makes the ad ready, and a show prints that it was shown.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("AdMob: interstitial " + adUnitId + " loaded");
			loaded = true;
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			Console.WriteLine("AdMob: interstitial " + adUnitId + " shown");
			loaded = false;
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("AdMob: banner " + adUnitId + " loaded and shown at the bottom");
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void Hide() => Console.WriteLine("AdMob: banner " + adUnitId + " hidden");
		public void Destroy() => Console.WriteLine("AdMob: banner " + adUnitId + " destroyed");
	}
}
